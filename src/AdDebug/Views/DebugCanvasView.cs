/*
 * A debug panel on a canvas with a close button, a title and a content area. Start finds the
 * canvas, the first child Button and the Text inside that button, replacing whatever Setup gave.
 * It keeps ContentRect, which must already be set. Refresh lets Refreshed subscribers update the
 * content, then sizes the content's parent to the canvas. Clear forces an immediate layout
 * rebuild.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Evmera.AdDebug.Views
{
    internal class DebugCanvasView : BaseDebugView
    {
        protected Canvas RootCanvas;
        private Button closeButton;
        private Text titleText;

        public event Action Refreshed;

        public RectTransform ContentRect { get; private set; }

        public virtual void Setup(Canvas canvas, Button closeButton, Text titleText, RectTransform contentContainerTransform)
        {
            this.RootCanvas = canvas;
            this.closeButton = closeButton;
            this.titleText = titleText;
            this.ContentRect = contentContainerTransform;
        }

        public override void Refresh()
        {
            // With no subscribers, Refresh skips the layout update as well.
            if (Refreshed != null)
            {
                Refreshed ();
                this.UpdateLayout();
            }
        }

        public override void Clear()
        {
            this.RebuildLayout ();
        }

        public void SetTitle(string title)
        {
            this.titleText.text = title;
        }

        protected virtual void Start()
        {
            this.RootCanvas = this.GetComponent <Canvas>();
            this.closeButton = this.GetComponentInChildren <Button>();
            this.titleText = this.closeButton.GetComponentInChildren <Text>();
            this.ContentRect = this.ContentRect.GetComponent <RectTransform>();
            this.Refresh ();
        }

        private void UpdateLayout()
        {
            RectTransform rectTransform = (RectTransform)this.ContentRect.parent.transform;
            // The parent's sizeDelta takes the canvas's pixel size; for example, a 1280×720 canvas
            // gives (1280, 720).
            float width = this.RootCanvas.pixelRect.width;
            float height = this.RootCanvas.pixelRect.height;
            rectTransform.sizeDelta = new Vector2 (width, height);
        }

        private void RebuildLayout()
        {
            // The panel's own rect is rebuilt before the content rect.
            LayoutRebuilder.ForceRebuildLayoutImmediate ((RectTransform)transform);
            LayoutRebuilder.ForceRebuildLayoutImmediate (this.ContentRect);
        }
    }
}
