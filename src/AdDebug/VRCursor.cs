/*
 * Each frame, while a main camera exists, copies its local rotation onto this object whenever
 * their local or world rotations differ.
 */
using UnityEngine;

namespace Evmera.AdDebug
{
    internal class VRCursor : MonoBehaviour
    {
        protected void Update()
        {
            if (Camera.main != null && (base.transform.localRotation != Camera.main.transform.localRotation || base.transform.eulerAngles != Camera.main.transform.eulerAngles))
            {
                base.transform.localRotation = Camera.main.transform.localRotation;
            }
        }
    }
}
