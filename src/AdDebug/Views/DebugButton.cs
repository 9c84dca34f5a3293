/*
 * A UI button that tracks a highlighted flag and can hold a background image and a label, bound
 * through BindViews. A click marks it highlighted, and subclasses extend the highlight hooks.
 * SetEnabled switches the component together with whichever visuals are bound.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evmera.AdDebug.Views
{
    internal class DebugButton : Button
    {
        protected Color HighlightColor = Color.white;

        protected bool IsHighlighted;

        public Image BackgroundImage { get; protected set; }

        public Text LabelText { get; protected set; }

        protected override void Start()
        {
            this.onClick.AddListener(this.OnHighlight);
        }

        public void BindViews(Image debugButtonBackgroundImage, Text debugButtonText)
        {
            this.BackgroundImage = debugButtonBackgroundImage;
            this.LabelText = debugButtonText;
            // Rebinding the visuals also resets the highlight flag.
            this.IsHighlighted = false;
        }

        public virtual void OnHighlight()
        {
            this.IsHighlighted = true;
        }

        public virtual void OnUnhighlight()
        {
            this.IsHighlighted = false;
        }

        public void SetEnabled(bool enabled)
        {
            base.enabled = enabled;
            // The null checks let SetEnabled run before BindViews, or with only one visual bound.
            if (this.LabelText != null)
            {
                this.LabelText.enabled = enabled;
            }
            if (this.BackgroundImage != null)
            {
                this.BackgroundImage.enabled = enabled;
            }
        }
    }
}
