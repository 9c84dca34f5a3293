using System;
using System.Collections.Generic;
using Evmera.Ads.Views;
using Evmera.Base;
using Evmera.Ads.Core;
using Evmera.Core;
using Evmera.Core2;
using Evmera.Logging;
using UnityEngine;
using UnityEngine.UI;
using Logger = Evmera.Logging.Logger;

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
        internal bool IsUpdatePending() { return renderingPending; }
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
        private UnitShaderBase unitShader;
        /// <summary>
        /// The shader that shows the unit's texture, made for the owner on first use.
        /// </summary>
        internal UnitShaderBase GetUnitShader()
        {
            if (unitShader == null && owner != null)
            {
                SetUnitShader(new UnitShaderFactory().Create(owner));
            }
            return unitShader;
        }
        private void SetUnitShader(UnitShaderBase shader) { unitShader = shader; }
        private IRendererHost batch;
        internal IRendererHost GetBatch() { return batch; }
        internal void SetBatch(IRendererHost batch) { this.batch = batch; }
        private MonoBehaviourCameraEventsManager cameraEvents;
        internal virtual void OnOwnerAssigned(BaseUnit newOwner) { owner = newOwner; }
        internal abstract void SetClickable(bool value);
        internal abstract bool IsClickable();
        internal abstract void ClearState();
        /// <summary>
        /// The engine sends a UI element no visibility or render messages: a UI unit counts as
        /// displayed while its image is enabled and active, and gets each frame what a renderer
        /// would.
        /// </summary>
        internal void UpdateUIVisibility()
        {
            if (!(this is UIUnitRenderer uiRenderer))
            {
                return;
            }
            RawImage image = uiRenderer.GetRawImage();
            bool shown = image != null && image.isActiveAndEnabled;
            if (shown != IsDisplayed())
            {
                SetDisplayed(shown);
                if (shown)
                {
                    OnBecameVisible();
                }
                else
                {
                    OnBecameInvisible();
                }
            }
            if (shown)
            {
                OnWillRenderObject();
            }
        }
        bool renderingPending;
        /// <summary>
        /// Unity calls this once per camera that will render the object, so it can run several
        /// times in one frame.
        /// </summary>
        protected void OnWillRenderObject() { HandleRenderingStart(); }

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
            CancelPendingRendering();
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
            GetUnitShader().TextureTransitionUpdate();
            owner.Ad.GetCurrentAd()?.View.Update();
        }

        /// <summary>
        /// Runs after every Update in the frame, so state set in Update is final by the time this
        /// step reads it.
        /// </summary>
        protected void LateUpdate()
        {
            UpdateUIVisibility();
        }

        /// <summary>
        /// A camera will render the unit's ad: its batch measures it at the main camera's
        /// pre-render, once per frame.
        /// </summary>
        void HandleRenderingStart()
        {
            Camera camera = EvmeraSettings.ReadMainCamera();
            if (renderingPending || owner == null || !owner.Ad.IsLoaded() || camera == null)
            {
                return;
            }
            if (GetBatch() == null)
            {
                SetBatch(BatchFactory.CreateBatch(GetRenderType()));
                GetBatch().RenderWith(new List<UnitRenderer> { this }, camera);
            }
            cameraEvents = camera.GetComponent<MonoBehaviourCameraEventsManager>();
            if (cameraEvents == null)
            {
                cameraEvents = camera.gameObject.AddComponent<MonoBehaviourCameraEventsManager>();
            }
            cameraEvents.AddPreRenderCallback(ProcessPendingRendering);
            renderingPending = true;
        }

        /// <summary>
        /// Measures the unit, and hands each state its batch reports to the unit's ad through
        /// the selector for that kind of state.
        /// </summary>
        void ProcessPendingRendering()
        {
            CancelPendingRendering();
            if (owner == null || !owner.Ad.IsLoaded())
            {
                return;
            }
            IRendererHost batch = GetBatch();
            batch.Prepare();
            batch.Flush();
            batch.FetchUnits(states =>
            {
                foreach (StateBase state in states)
                {
                    AdSelectorBase selector = state is GaugeState ? new DefaultSource()
                        : state is Evmera.Ads.VideoView ? new ViewSource<Evmera.Ads.VideoView>()
                        : new FallbackSource();
                    if (selector.SelectAd(state).Selected && owner.Ad.IsLoaded())
                    {
                        owner.Ad.HandleSelection(owner.Ad.GetCurrentAd().ViewData, state);
                    }
                }
            });
        }

        /// <summary>
        /// Drops the measure that was waiting for the camera.
        /// </summary>
        internal void CancelPendingRendering()
        {
            if (cameraEvents != null)
            {
                cameraEvents.RemovePreRenderCallback(ProcessPendingRendering);
            }
            renderingPending = false;
        }

        /// <summary>
        /// Generic constraint limits removal to Unity components.
        /// </summary>
        protected static void RemoveComponent<T>(T component) where T : Component {}
    }
}
