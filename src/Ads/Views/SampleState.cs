/*
 * Holds a float sample buffer sized to a grid, with a size count and a weight, and reports the
 * Loading phase.
 */
using System;
using Evmera.Core;
namespace Evmera.Ads.Views
{
	internal class SampleState : StateBase
	{
        private int size;
        private float[] samples;
        private float weight;
        /// <summary>
        /// For 4 columns by 3 rows, size is 12 and the array holds 12 zeros; later SetSize or
        /// SetSamples calls change one value without the other.
        /// </summary>
        public SampleState(int columns, int rows)
		{
            SetSize(columns * rows);
            SetSamples(new float[columns * rows]);
		}
        public float[] GetSamples()
		{
            return samples;
		}
        public void SetSamples(float[] value)
		{
            samples = value;
		}
        public int GetSize()
		{
            return size;
		}
        public void SetSize(int value)
		{
            size = value;
		}
        public float GetWeight()
		{
            return weight;
		}
        public void SetWeight(float value)
		{
            weight = value;
		}
		public override StateBase.Phase GetPhase()
		{
			return StateBase.Phase.Loading;
		}
		public override string ToString()
		{
			return String.Format("[cCarouselViewModel: Size={0}]", this.GetSize());
		}
	}
}
