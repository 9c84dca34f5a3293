/*
 * Declares debug panel contracts: a panel that refreshes and clears, a factory that builds one
 * from a root GameObject, and a builder that creates, shows, pins and destroys UI elements.
 */
using System.Runtime.InteropServices;
using Evmera.AdDebug.Views;
using UnityEngine;
using UnityEngine.UI;

namespace Evmera.Ads.Views;

internal interface IDebugPanel {
	void Refresh();
	void Clear();
}

internal interface IDebugViewBuilder {
	Camera MainCamera();
	Text StatusText();
	/// <summary>
	/// The parent is optional, so callers may omit it.
	/// </summary>
	GameObject CreateElement(string name, [Optional] GameObject parent);
	void Destroy(GameObject target);
	void Show(GameObject target);
	Image GetImage(GameObject target);
	DebugButton CreateButton(GameObject parent, string label);
	Text CreateLabel(GameObject parent, string text);
	VerticalLayoutGroup GetLayoutGroup(GameObject target);
	void Pin(GameObject target);
	VerticalLayoutGroup AddLayoutGroup(GameObject target);
}

internal interface IDebugPanelFactory {
	IDebugPanel CreatePanel(GameObject root);
}
