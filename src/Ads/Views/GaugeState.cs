using Evmera.Core;
namespace Evmera.Ads.Views
{
	/// <summary>
	/// Plain settings holder; GetPhase always reports Unset, and ToString returns a fixed label.
	/// </summary>
	internal class GaugeState : StateBase
	{
        /// <summary>
        /// Fields start at zero and are never checked, so callers must validate ranges themselves.
        /// </summary>
        private float scale;
        private int count;
        private int index;
        private float delay;
        public float GetScale()
		{
            return scale;
		}
        public void SetScale(float value)
		{
            scale = value;
		}
        public int GetCount()
		{
            return count;
		}
        public void SetCount(int value)
		{
            count = value;
		}
        public int GetIndex()
		{
            return index;
		}
        public void SetIndex(int value)
		{
            index = value;
		}
        public float GetDelay()
		{
            return delay;
		}
        public void SetDelay(float value)
		{
            delay = value;
		}
		public override StateBase.Phase GetPhase()
		{
			return StateBase.Phase.Unset;
		}
		public override string ToString()
		{
			return "cADViewModel";
		}
	}
}
