// Stand-in for the Unity engine (UnityEngine.Component, Behaviour, MonoBehaviour): plain behaviour that lets the SDK run outside Unity.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.transform;
        public override string name => m_GameObject?.name;

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);
        public void SendMessage(string methodName) => m_GameObject.SendMessage(methodName);

        // Stand-in hooks: called once the component is bound to a GameObject, and once it is destroyed.
        internal virtual void OnAttached()
        {
        }

        internal virtual void OnDetached()
        {
        }

        internal void DestroyComponent()
        {
            if (this is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + name + "'. Destroy the GameObject instead.");
                return;
            }
            if (this is MonoBehaviour)
            {
                SendTo(this, "OnDestroy");
            }
            m_GameObject.m_Components.Remove(this);
            m_Destroyed = true;
            OnDetached();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject != null && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public MonoBehaviour()
        {
        }
    }
}
