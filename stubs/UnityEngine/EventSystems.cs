// Stand-in for the Unity engine (UnityEngine.EventSystems): plain behaviour that lets the SDK run outside Unity.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnDestroy()
        {
        }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem)
        {
        }

        public Vector2 position { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        /// <summary>
        /// Here the EventSystem that woke most recently becomes current, whereas Unity picks
        /// current as an EventSystem is enabled.
        /// </summary>
        protected override void Awake() => current = this;

        protected override void OnDestroy()
        {
            if (current == this)
            {
                current = null;
            }
        }

        // Stand-in hit test: a UI element is hit when the point lies in its screen rect, centred on its world
        // position (x, y in pixels) and sized sizeDelta x lossyScale; the newest element comes first.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            List<GameObject> live = GameObject.s_Live;
            for (int i = live.Count - 1; i >= 0; i--)
            {
                GameObject go = live[i];
                if (!go.activeInHierarchy || !(go.transform is RectTransform rt))
                {
                    continue;
                }
                Graphic graphic = System.Array.Find(go.GetComponents<Graphic>(), g => g.raycastTarget && g.enabled);
                Vector3 scale = rt.lossyScale, centre = rt.position;
                var size = new Vector2(rt.sizeDelta.x * scale.x, rt.sizeDelta.y * scale.y);
                if (graphic != null && new Rect((Vector2)centre - size / 2f, size).Contains(eventData.position))
                {
                    raycastResults.Add(new RaycastResult { gameObject = go });
                }
            }
        }
    }

    [RequireComponent(typeof(EventSystem))]
    public abstract class BaseInputModule : UIBehaviour
    {
        /// <summary>
        /// This prefers EventSystem.current over the sibling component, whereas Unity's module uses
        /// the EventSystem on its own GameObject.
        /// </summary>
        protected EventSystem eventSystem => EventSystem.current != null ? EventSystem.current : GetComponent<EventSystem>();

        public abstract void Process();

        protected static RaycastResult FindFirstRaycast(List<RaycastResult> candidates)
        {
            foreach (RaycastResult r in candidates)
            {
                if (r.gameObject != null)
                {
                    return r;
                }
            }
            return default;
        }
    }
}
