/*
 * Keeps phase-change listeners on a static delegate, so all router instances share one listener
 * list; NotifyPhase passes a state to every subscriber.
 */
using System;
using Evmera.Core;
using Evmera.Core2;
namespace Evmera.Base
{
	internal sealed class PhaseRouter : IReloadable
	{
		/// <summary>
		/// Removing a listener that was never added leaves the delegate unchanged.
		/// </summary>
		private static Action<StateBase> phaseChanged;
		private readonly AdSelectorBase primaryController;
		private readonly AdSelectorBase secondaryController;
		private readonly AdSelectorBase fallbackController;
		public static void AddPhaseListener(Action<StateBase> listener)
		{
			phaseChanged += listener;
		}
		public static void RemovePhaseListener(Action<StateBase> listener)
		{
			phaseChanged -= listener;
		}
		public void Start()
		{
		}
		public void Refresh()
		{
		}
		public void Restart()
		{
		}
		public void Reload()
		{
		}
		private void NotifyPhase(StateBase state)
		{
			// The delegate is null while nobody is subscribed, and invoking it then would throw.
			if (phaseChanged != null)
			{
				phaseChanged(state);
			}
		}
		private void SetActive(bool active)
		{
		}
	}
}
