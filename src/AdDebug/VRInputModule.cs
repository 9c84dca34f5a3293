/*
 * Drives UI selection from the centre of the view instead of a mouse pointer. Each Process pass
 * raycasts every event-system raycaster at the screen centre, then moves the highlight to the
 * interactable VRButton under the first hit. Start must create the pointer data before Process
 * runs. Between passes, only the pointer data and the highlighted button are kept.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evmera.AdDebug
{
    public class VRInputModule : BaseInputModule
    {
        private Views.VRButton currentButton;
        private UnityEngine.Vector2 screenCenter;
        private PointerEventData pointerData;

        protected override void Start()
        {
             this.InitializePointerData ();
             this.screenCenter = new Vector2 (0.5f, 0.5f);
        }

        public override void Process()
        {
             this.UpdateRaycast ();
             this.UpdateHighlight ();
        }

        private void InitializePointerData()
        {
            this.pointerData = new PointerEventData (base.eventSystem);
        }

        private void UpdateRaycast()
        {
            // The centre is stored as viewport fractions and scaled to pixels, so on a 1920×1080
            // screen the pointer sits at (960, 540).
            this.pointerData.position = new Vector2 (Screen.width * this.screenCenter.x, Screen.height * this.screenCenter.y);
            List<RaycastResult> results = new List<RaycastResult> ();
            base.eventSystem.RaycastAll (this.pointerData, results);
            this.pointerData.pointerCurrentRaycast = FindFirstRaycast (results);
        }

        private void UpdateHighlight()
        {
            // A held button is unhighlighted first, so one that stays under the centre is
            // unhighlighted and highlighted again on each pass.
            if (this.currentButton != null)
            {
                 this.currentButton.OnUnhighlight ();
                 this.currentButton = null;
            }
            GameObject pointerCurrentRaycast = this.pointerData.pointerCurrentRaycast.gameObject;
            if (pointerCurrentRaycast != null)
            {
                Views.VRButton component = pointerCurrentRaycast.GetComponent <Views.VRButton >();
                if (component != null && component.IsInteractable ())
                {
                    component.OnHighlight ();
                    this.currentButton = component;
                }
            }
        }
    }
}
