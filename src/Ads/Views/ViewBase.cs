/*
 * Abstract base for ad views. It stores priority, visibility, timeout and opacity as plain fields
 * behind get and set pairs, with no range checks, and leaves GetPhase to each subclass.
 */
using Evmera.Core;
namespace Evmera.Ads.Views
{
	internal abstract class ViewBase : StateBase
	{
        /// <summary>
        /// These start as 0, false, 0 and 0 until they are set.
        /// </summary>
        private int priority;
        private bool visible;
        private float timeout;
        private float opacity;
        public bool GetVisible()
		{
            return visible;
		}
        public void SetVisible(bool value)
		{
            visible = value;
		}
        public int GetPriority()
		{
            return priority;
		}
        public void SetPriority(int value)
		{
            priority = value;
		}
        public float GetOpacity()
		{
            return opacity;
		}
        public void SetOpacity(float value)
		{
            opacity = value;
		}
        public float GetTimeout()
		{
            return timeout;
		}
        public void SetTimeout(float value)
		{
            timeout = value;
		}
	}
}
