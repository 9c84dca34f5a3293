/*
 * Gives debug panels no-op Refresh and Clear implementations, so subclasses override only what
 * they use.
 */
using Evmera.Ads.Views;
using UnityEngine;

namespace Evmera.AdDebug.Views
{
    internal abstract class BaseDebugView : MonoBehaviour, IDebugPanel
    {
        public virtual void Refresh()
        {
        }

        public virtual void Clear()
        {
        }
    }
}
