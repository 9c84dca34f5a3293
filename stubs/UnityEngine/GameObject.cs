// Stand-in for the Unity engine (UnityEngine.GameObject): plain behaviour that lets the SDK run outside Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_Live = new List<GameObject>();
        internal readonly List<Component> m_Components = new List<Component>();
        private Transform m_Transform;
        private bool m_Active = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        private GameObject(string name, bool withTransform)
        {
            this.name = name;
            if (withTransform)
            {
                m_Transform = new Transform();
                Bind(m_Transform);
            }
            s_Live.Add(this);
        }

        public Transform transform => m_Transform;
        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws when the tag is not defined
        /// in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public bool activeInHierarchy => m_Active && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy);

        private void Bind(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform))
            {
                return null;
            }
            if (type == typeof(RectTransform) && m_Transform is RectTransform existing)
            {
                return existing;
            }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                Type req = rc.m_Type0;
                if (req != null && !req.IsAbstract && GetComponent(req) == null)
                {
                    AddComponent(req);
                }
            }
            var c = (Component)Activator.CreateInstance(type, true);
            if (c is RectTransform rt)
            {
                m_Transform.MoveTo(rt);
                m_Components[m_Components.IndexOf(m_Transform)] = rt;
                m_Transform.m_Destroyed = true;
                m_Transform = rt;
                rt.m_GameObject = this;
            }
            else
            {
                Bind(c);
            }
            c.OnAttached();
            if (c is MonoBehaviour)
            {
                // Awake runs at once even on an inactive object, unlike Unity, which waits until
                // the object is active; OnEnable and Start are never sent here.
                SendTo(c, "Awake");
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default;
        }

        public Component GetComponent(Type type) => m_Components.Find(type.IsInstanceOfType);

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component c in m_Components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            found.AddRange(GetComponents<T>());
            for (int i = 0; i < m_Transform.childCount; i++)
            {
                m_Transform.GetChild(i).gameObject.Collect(found, includeInactive);
            }
        }

        /// <summary>
        /// A method name that no component defines is ignored silently here, whereas Unity's
        /// default options log an error for a message with no receiver.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component c in m_Components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.enabled && !mb.m_Destroyed)
                {
                    SendTo(mb, methodName);
                }
            }
        }

        internal void DestroyTree()
        {
            foreach (Component c in m_Components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    SendTo(c, "OnDestroy");
                }
            }
            for (int i = m_Transform.childCount - 1; i >= 0; i--)
            {
                m_Transform.GetChild(i).gameObject.DestroyTree();
            }
            m_Transform.SetParent(null, false);
            foreach (Component c in m_Components)
            {
                c.m_Destroyed = true;
                c.OnDetached();
            }
            m_Destroyed = true;
            s_Live.Remove(this);
        }

        // Copies this GameObject, its components (shallow) and its children; map records original -> copy.
        internal static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name, false) { tag = original.tag, m_Active = original.m_Active };
            map[original] = go;
            foreach (Component c in original.m_Components)
            {
                var copy = (Component)c.CloneObject();
                if (copy is Transform t)
                {
                    t.m_Parent = null;
                    t.m_Children = new List<Transform>();
                    go.m_Transform = t;
                }
                go.Bind(copy);
                map[c] = copy;
            }
            foreach (Transform child in original.m_Transform.m_Children)
            {
                GameObject copy = CloneTree(child.gameObject, map);
                copy.m_Transform.m_Parent = go.m_Transform;
                go.m_Transform.m_Children.Add(copy.m_Transform);
            }
            return go;
        }
    }
}
