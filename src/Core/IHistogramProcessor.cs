/*
 * Turns an int histogram into floats, returned with a flag through a callback.
 */
using System;

namespace Evmera.Core
{
    internal interface IHistogramProcessor
    {
        void ProcessHistogram(int[] histogram, Action<float[], bool> callback);
    }
}
