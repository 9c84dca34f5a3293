using Evmera.Core;
using UnityEngine;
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
        /// <summary>
        /// GPU pass state: the cache texture of columns by rows pixels, and the renderer it measures.
        /// </summary>
        public bool enabled;
        public int meshIndex;
        public RenderTexture cacheData;
        public Texture cacheTextureWorld;
        public int firstPixel;
        public int pixelsCount;
        public GaugeState(int columns, int rows)
		{
            pixelsCount = columns * rows;
            cacheData = new RenderTexture(columns, rows, 0, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Linear);
            cacheTextureWorld = cacheData;
		}
        /// <summary>
        /// Records a visibility read back for the camera, from 0 to 1, as the gauge's scale and
        /// as its level in percent.
        /// </summary>
        public void RecordVisibility(Camera camera, float value)
		{
            SetScale(value);
            SetCount(count + 1);
            SetLevel((int)(value * 100f));
		}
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
