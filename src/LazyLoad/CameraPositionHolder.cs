using System;
using System.Collections.Generic;
using Evmera.Core2;
using UnityEngine;

namespace Evmera.LazyLoad
{
    /// <summary>
    /// Keeps recent camera positions so lazily loaded ads can measure how far away the camera is.
    /// </summary>
    public class CameraPositionHolder
    {
        /// <summary>
        /// At most five positions are cached, taken at a step of one.
        /// </summary>
        const int MaxCachedPositions = 5;
        const int CacheStep = 1;
        readonly LinkedList<Vector3> positions;
        readonly DelayedActionQueue delayedActions;

        /// <summary>
        /// Raised when the sampled camera position changes, so that listeners can check again
        /// whether to load.
        /// </summary>
        internal event Action PositionChanged;

        public float GetMaxDistance(Vector3 sourcePosition)
        {
            return 0f;
        }

        public static bool IsObjectInTriggerArea(Vector3 position, float radius)
        {
            return false;
        }

        public static float GetDistanceToCamera(Vector3 position)
        {
            return 0f;
        }

        static float ComputeDistance(Vector3 first, Vector3 second)
        {
            return 0f;
        }

        void SamplePosition()
        {
        }

        void NotifyPositionChanged()
        {
        }

        void ClearPositions()
        {
        }
    }
}
