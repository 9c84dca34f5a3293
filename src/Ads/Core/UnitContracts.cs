/*
 * Declares ad-unit contracts: an input controller with add and remove pairs for validators and
 * progress listeners, lookups that each return one BaseUnit, a togglable view, and two enums.
 */
using System;
using UnityEngine;

namespace Evmera.Ads.Core;

internal interface IInputController {
	void AddValidator(Func<string, bool> validator);
	void RemoveValidator(Func<string, bool> validator);
	void AddProgressListener(Action<float> listener);
	void RemoveProgressListener(Action<float> listener);
	void Reset();
	void Submit();
	void Move(Vector2 position);
}

internal interface IUnitProvider {
	BaseUnit CurrentUnit();
}

internal enum MoveDirection {
	/// <summary>
	/// Only these first three members carry the signed values -1, 0 and 1.
	/// </summary>
	Reverse = -1,
	Neutral = 0,
	Forward = 1,
	Hold = 2,
	Release = 3,
	Skip = 4,
	Finish = 5
}

internal interface IUnitSelector {
	BaseUnit SelectedUnit();
}

internal enum TransitionPhase {
	Start = 0,
	Running = 1,
	End = 2
}

internal interface IUnitView {
	string Label();
	bool IsVisible();
	void Show();
	void Hide();
	void Toggle();
}
