// Stand-in for the Unity engine (UnityEngine.Object, ScriptableObject): plain behaviour that lets the SDK run outside Unity.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name = "";
        internal bool m_Destroyed;

        public virtual string name { get => m_Name; set => m_Name = value; }

        private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other == null ? m_Destroyed : other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        internal virtual Object CloneObject() => (Object)MemberwiseClone();

        /// <summary>
        /// Destruction happens at once here, whereas Unity delays it until after the current
        /// frame's update loop; an object already reads as null straight after this call.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.DestroyTree();
            }
            else if (obj is Component c)
            {
                c.DestroyComponent();
            }
            else
            {
                obj.m_Destroyed = true;
            }
        }

        // Inert: no scenes load here.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = GameObject.CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            if (parent != null)
            {
                clone.transform.SetParent(parent, false);
            }
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Value is Component c)
                {
                    c.OnAttached();
                }
            }
            foreach (Object o in map.Values)
            {
                if (o is MonoBehaviour mb)
                {
                    SendTo(mb, "Awake");
                }
            }
            return (T)map[original];
        }

        /// <summary>
        /// Objects on inactive GameObjects are included here, whereas Unity returns only those on
        /// active ones; an object that is neither a GameObject nor a component is never found.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in GameObject.s_Live.ToArray())
            {
                if (go is T g)
                {
                    found.Add(g);
                }
                foreach (Component c in go.m_Components)
                {
                    if (c is T tc)
                    {
                        found.Add(tc);
                    }
                }
            }
            return found.ToArray();
        }

        // Calls the named method without parameters (any access level, declared on the type or a base) once, if there is one.
        internal static void SendTo(object target, string methodName)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo best = Array.Find(t.GetMethods(flags), m => m.Name == methodName && !m.ContainsGenericParameters && m.GetParameters().Length == 0);
                if (best != null)
                {
                    try
                    {
                        best.Invoke(target, null);
                    }
                    catch (TargetInvocationException e) when (e.InnerException != null)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                    return;
                }
            }
        }
    }

    public class ScriptableObject : Object
    {
    }
}
