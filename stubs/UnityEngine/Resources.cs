// Stand-in for the Unity engine (UnityEngine.Resources, AsyncOperation): plain behaviour that lets the SDK run outside Unity.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        // A resource exists when a file <path>.<any extension> lies under <app folder>/Resources; it loads as a blank object,
        // a texture with the width and height a PNG file's header gives.
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type systemTypeInstance)
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string folder = Path.GetDirectoryName(full), file = Path.GetFileName(full);
            string found = string.IsNullOrEmpty(file) || !Directory.Exists(folder) ? null
                : Directory.GetFiles(folder, file + ".*").FirstOrDefault(f => !f.EndsWith(".meta", StringComparison.Ordinal));
            if (found == null)
            {
                return null;
            }
            var asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
            if (asset is Texture texture && found.EndsWith(".png", StringComparison.Ordinal))
            {
                byte[] png = File.ReadAllBytes(found);
                texture.width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16));
                texture.height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20));
            }
            if (asset is GameObject prefab)
            {
                GameObject.s_Live.Remove(prefab);
            }
            asset.name = file;
            return asset;
        }
    }

    public class AsyncOperation
    {
        private Action<AsyncOperation> m_Completed;

        public bool isDone { get; private set; }

        // Handlers added after completion run at once.
        public event Action<AsyncOperation> completed
        {
            add
            {
                if (isDone)
                {
                    value?.Invoke(this);
                }
                else
                {
                    m_Completed += value;
                }
            }
            remove => m_Completed -= value;
        }

        internal void Complete()
        {
            isDone = true;
            Action<AsyncOperation> handlers = m_Completed;
            m_Completed = null;
            handlers?.Invoke(this);
        }
    }
}
