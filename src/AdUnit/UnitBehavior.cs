/*
 * Serializable behavior switches; a default struct has every flag false, so interaction and
 * animation are off and LazyLoadDisabled is false.
 */
using System;
using UnityEngine;

namespace Evmera.AdUnit
{
    [Serializable]
    public struct UnitBehavior
    {
        [SerializeField]
        public bool AllowInteraction;
        [SerializeField]
        public bool AllowAnimation;
        [SerializeField]
        public bool LazyLoadDisabled;
    }
}
