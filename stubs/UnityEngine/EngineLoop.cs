// Stand-in for the Unity engine's player loop: the host runs the frames, one call each.
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    // Stand-in only: what the engine does in one frame, and how it delivers a click.
    public static class EngineLoop
    {
        // Advances the clock, sends Update and LateUpdate to every active object, sends
        // OnBecameVisible/OnBecameInvisible where a renderer's isVisible changed and
        // OnWillRenderObject where it is visible, then OnPreRender to each enabled camera.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Send("Update");
            Send("LateUpdate");
            foreach (Renderer renderer in Object.FindObjectsOfType<Renderer>())
            {
                if (renderer.isVisible != renderer.m_SentVisible)
                {
                    renderer.m_SentVisible = renderer.isVisible;
                    renderer.gameObject.SendMessage(renderer.isVisible ? "OnBecameVisible" : "OnBecameInvisible");
                }
                if (renderer.isVisible)
                {
                    renderer.gameObject.SendMessage("OnWillRenderObject");
                }
            }
            foreach (Camera camera in Camera.allCameras)
            {
                camera.gameObject.SendMessage("OnPreRender");
            }
        }

        // A click on the object, delivered as the engine does: OnMouseUpAsButton where an enabled
        // collider is, else the event system's pointer click where an enabled graphic is a raycast target.
        public static void Click(GameObject target)
        {
            if (target.GetComponents<Collider>().Any(c => c.enabled) || target.GetComponents<Collider2D>().Any(c => c.enabled))
            {
                target.SendMessage("OnMouseUpAsButton");
            }
            else if (target.GetComponents<Graphic>().Any(g => g.raycastTarget && g.isActiveAndEnabled))
            {
                foreach (IPointerClickHandler handler in target.GetComponents<IPointerClickHandler>())
                {
                    handler.OnPointerClick(new PointerEventData(EventSystem.current));
                }
            }
        }

        private static void Send(string message)
        {
            foreach (GameObject gameObject in GameObject.s_Live.ToArray().Where(g => g != null && g.activeInHierarchy))
            {
                gameObject.SendMessage(message);
            }
        }
    }
}
