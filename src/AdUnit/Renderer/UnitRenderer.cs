using System;
using Evmera.Ads.Core;
using Evmera.Core;
using Evmera.Core2;
using Evmera.Logging;
using UnityEngine;
using Logger = Evmera.Logging.Logger;
using ViewportCalculator = Evmera.Core.IRendererHost;

namespace Evmera.AdUnit.Renderer
{
    /// <summary>
    /// Base for all unit renderers; subclasses decide render type, material, size, clickability and
    /// whether rendering is possible.
    /// </summary>
    public abstract class UnitRenderer : MonoBehaviour
    {
        /// <summary>
        /// Format strings take the unit name as argument {0}; the invalid message also takes the
        /// reason as {1}.
        /// </summary>
        internal const string VisibleMessage = "Evmera unit named {0} became visible by camera";
        internal const string InvisibleMessage = "Evmera unit named {0} became not visible by camera";
        protected const string INVALID_MESSAGE_BASE = "Evmera unit named {0} validation error. {1}";

        /// <summary>
        /// Single static delegate shared by all renderers, so a handler added here hears visibility
        /// changes of every unit.
        /// </summary>
        private static Action<BaseUnit> visibilityChanged;
        internal static void SubscribeUnitVisibility(Action<BaseUnit> handler) { visibilityChanged += handler; }

        internal static void UnsubscribeUnitVisibility(Action<BaseUnit> handler) { visibilityChanged -= handler; }
        protected BaseUnit owner;
        private SessionFlags.PlacementKind placementKind;
        private SessionFlags.PlacementKind GetPlacementKind() { return default(SessionFlags.PlacementKind); }
        private void SetPlacementKind(SessionFlags.PlacementKind kind) { }
        protected bool isVisible;
        internal abstract RenderType GetRenderType();
        internal bool IsDisplayed() { return displayed; }
        internal void SetDisplayed(bool displayed) { this.displayed = displayed; }
        internal int GetFrameCount() { return default(int); }
        internal string GetLabel()
        {
            return owner != null ? owner.name : name;
        }
        internal abstract Material GetMaterial();
        internal abstract void SetMaterial(Material materialValue);
        internal bool IsUpdatePending() { return default(bool); }
        bool displayed;
        internal bool CanRefresh() { return default(bool); }
        internal abstract bool IsRenderable();
        internal abstract Vector2 GetUnitSize();

        private static int meshCount;

        /// <summary>
        /// Set once per renderer, in creation order; it picks the renderer's cell in a batch.
        /// </summary>
        internal int MeshIndex { get; } = meshCount++;

        /// <summary>
        /// The unit's size around its pivot, flat in local space.
        /// </summary>
        internal Bounds LocalBounds => new Bounds(Vector3.zero, GetUnitSize());
        private UnitShaderBase unitSprite;
        /// <summary>
        /// The shader that shows the unit's texture, made for the owner on first use.
        /// </summary>
        internal UnitShaderBase GetUnitSprite()
        {
            if (unitSprite == null && owner != null)
            {
                SetUnitSprite(new UnitShaderFactory().Create(owner));
            }
            return unitSprite;
        }
        private void SetUnitSprite(UnitShaderBase sprite) { unitSprite = sprite; }
        private ViewportCalculator unitMesh;
        internal ViewportCalculator GetUnitMesh() { return null; }
        internal void SetUnitMesh(ViewportCalculator mesh) { }
        internal virtual void OnOwnerAssigned(BaseUnit newOwner) { owner = newOwner; }
        internal abstract void SetClickable(bool value);
        internal abstract bool IsClickable();
        internal abstract void ClearState();
        internal void UpdateHandleRendering() { }
        bool renderingPending;
        /// <summary>
        /// Unity calls this once per camera that will render the object, so it can run several
        /// times in one frame.
        /// </summary>
        protected void OnWillRenderObject() {}

        /// <summary>
        /// Unity callback raised when any camera, including the scene view camera, starts seeing a
        /// renderer on this object.
        /// </summary>
        protected void OnBecameVisible()
        {
            isVisible = true;
            Logger.Log(string.Format(VisibleMessage, GetLabel()));
            visibilityChanged?.Invoke(owner);
        }

        /// <summary>
        /// Unity callback raised when no camera sees a renderer on this object any more.
        /// </summary>
        protected void OnBecameInvisible()
        {
            isVisible = false;
            Logger.Log(string.Format(InvisibleMessage, GetLabel()));
            visibilityChanged?.Invoke(owner);
        }

        /// <summary>
        /// Moves the texture fade on and lets the ad's view draw its frame.
        /// </summary>
        protected void Update()
        {
            if (owner == null)
            {
                return;
            }
            GetUnitSprite().TextureTransitionUpdate();
            owner.Ad.GetCurrentAd()?.View.Update();
        }

        /// <summary>
        /// Runs after every Update in the frame, so state set in Update is final by the time this
        /// step reads it.
        /// </summary>
        protected void LateUpdate()
        {
        }

        void HandleRenderingStart() { }
        void ProcessPendingRendering()  { }

        internal void HandleRenderingOnDisable() { }

        /// <summary>
        /// Generic constraint limits removal to Unity components.
        /// </summary>
        protected static void RemoveComponent<T>(T component) where T : Component {}
    }
}
