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

        /// <summary>
        /// Starts sampling the main camera's position, from the next frame on.
        /// </summary>
        public CameraPositionHolder()
        {
            positions = new LinkedList<Vector3>();
            delayedActions = DelayedActionQueue.Create();
            delayedActions.Enqueue(0f, SamplePosition);
        }

        /// <summary>
        /// The farthest the camera was from the source at the cached positions.
        /// </summary>
        public float GetMaxDistance(Vector3 sourcePosition)
        {
            float maxDistance = 0f;
            foreach (Vector3 position in positions)
            {
                maxDistance = Mathf.Max(maxDistance, ComputeDistance(sourcePosition, position));
            }
            return maxDistance;
        }

        public static bool IsObjectInTriggerArea(Vector3 position, float radius)
        {
            return GetDistanceToCamera(position) <= radius;
        }

        /// <summary>
        /// Without a camera, everything is out of reach.
        /// </summary>
        public static float GetDistanceToCamera(Vector3 position)
        {
            Camera camera = EvmeraSettings.ReadMainCamera();
            return camera == null ? float.MaxValue : ComputeDistance(position, camera.transform.position);
        }

        static float ComputeDistance(Vector3 first, Vector3 second)
        {
            return Vector3.Distance(first, second);
        }

        /// <summary>
        /// Every CacheStep seconds, keeps the camera's position when it has moved, dropping the
        /// oldest past MaxCachedPositions.
        /// </summary>
        void SamplePosition()
        {
            Camera camera = EvmeraSettings.ReadMainCamera();
            if (camera != null && (positions.Count == 0 || positions.First.Value != camera.transform.position))
            {
                positions.AddFirst(camera.transform.position);
                if (positions.Count > MaxCachedPositions)
                {
                    positions.RemoveLast();
                }
                NotifyPositionChanged();
            }
            delayedActions.Enqueue(CacheStep, SamplePosition);
        }

        void NotifyPositionChanged()
        {
            PositionChanged?.Invoke();
        }

        void ClearPositions()
        {
        }
    }
}
