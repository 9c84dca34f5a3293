/*
 * Serializable bend options: a Bend switch, a radius, a concave or convex direction, an X or Y
 * axis, and a separate BuildState flag.
 */
using System;
using UnityEngine;

namespace Evmera.AdUnit
{
    [Serializable]
    public class BendSettings
    {
        public enum BendAxis : int
        {
            X = 0,
            Y = 1,
        }
        /// <summary>
        /// Both enums start at zero, so unset fields read as Concave and X.
        /// </summary>
        public enum ConcaveConvex : int
        {
            Concave = 0x0,
            Convex = 1,
        }
        [SerializeField]
        public bool BuildState;
        [SerializeField]
        public float Radius;
        [SerializeField]
        public ConcaveConvex ConcaveOrConvex;
        [SerializeField]
        public BendAxis Axis;
        [SerializeField]
        public bool Bend;
    }
}
