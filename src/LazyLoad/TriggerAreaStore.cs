using System;
using System.Collections.Generic;
using UnityEngine;

namespace Evmera.LazyLoad
{
    /// <summary>
    /// Units whose ad waits for the camera to come near. Each waits with the radius of its
    /// trigger area and what to run once the camera is inside it.
    /// </summary>
    internal class TriggerAreaStore
    {
        private readonly Dictionary<BaseUnit, KeyValuePair<float, Action>> waiting = new Dictionary<BaseUnit, KeyValuePair<float, Action>>();

        internal void Add(BaseUnit unit, float radius, Action onEnter)
        {
            waiting[unit] = new KeyValuePair<float, Action>(radius, onEnter);
        }

        /// <summary>
        /// Runs, once, what each unit now inside its trigger area waits for; units that are gone
        /// are dropped.
        /// </summary>
        internal void Check()
        {
            foreach (KeyValuePair<BaseUnit, KeyValuePair<float, Action>> entry in new List<KeyValuePair<BaseUnit, KeyValuePair<float, Action>>>(waiting))
            {
                if (entry.Key == null)
                {
                    waiting.Remove(entry.Key);
                }
                else if (CameraPositionHolder.IsObjectInTriggerArea(entry.Key.transform.position, entry.Value.Key))
                {
                    waiting.Remove(entry.Key);
                    entry.Value.Value();
                }
            }
        }
    }
}
