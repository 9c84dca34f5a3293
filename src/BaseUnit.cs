using System.Collections.Generic;
using Evmera.Ads.Core;
using Evmera.AdUnit;
using Evmera.AdUnit.Renderer;
using Evmera.Base;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evmera
{
    /// <summary>
    /// The ad unit component. It holds the unit's configuration, the renderer and shader that
    /// show its texture, and the ad placed on it.
    /// </summary>
    public class BaseUnit : MonoBehaviour, IPointerClickHandler
    {
        private static int unitCount;

        /// <summary>
        /// Every live unit, in creation order.
        /// </summary>
        internal static readonly List<BaseUnit> Units = new List<BaseUnit>();

        internal int Id { get; private set; }

        internal UnitConfiguration Configuration { get; private set; }

        internal UnitRenderer Renderer { get; private set; }

        /// <summary>
        /// What the unit shows while it has no ad: the default texture, or the placeholder.
        /// </summary>
        internal Texture DefaultTexture { get; private set; }

        internal AdInstance Ad { get; private set; }

        protected void Awake()
        {
            Id = ++unitCount;
            Ad = new AdInstance(this);
            Units.Add(this);
        }

        /// <summary>
        /// Binds the unit to its configuration and renderer, and shows the default texture, or the
        /// placeholder when there is none.
        /// </summary>
        internal void Setup(UnitConfiguration configuration, UnitRenderer renderer, Texture defaultTexture)
        {
            Configuration = configuration;
            Renderer = renderer;
            renderer.OnOwnerAssigned(this);
            renderer.SetClickable(configuration.Behavior.AllowInteraction);
            DefaultTexture = defaultTexture != null ? defaultTexture : PlaceholderProvider.GetPlaceholderTexture();
            renderer.GetUnitShader().TransitionToTexture(DefaultTexture, null, false);
        }

        /// <summary>
        /// The engine reports a click on the unit: a clickable unit hands it to its ad's input,
        /// as a touch at the unit's centre, then submits it.
        /// </summary>
        protected void OnMouseUpAsButton()
        {
            IInputController input = Ad.GetCurrentAd()?.Input;
            if (input == null || !Renderer.IsClickable())
            {
                return;
            }
            input.Move(new Vector2(0.5f, 0.5f));
            input.Submit();
        }

        /// <summary>
        /// The event system reports a click on a UI unit's image: it counts as the engine's click.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            OnMouseUpAsButton();
        }

        protected void OnDestroy()
        {
            Ad.Destroy();
            Units.Remove(this);
        }
    }
}
