// Stand-in for the Unity engine (shaders, materials, meshes, renderers, GPU compute): inert, keeps assigned values, so the SDK runs outside Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        private Shader()
        {
        }
    }

    public class Material : Object
    {
        private Dictionary<string, object> m_Values = new Dictionary<string, object>();
        private HashSet<string> m_Keywords = new HashSet<string>();

        private Material()
        {
        }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            m_Values = new Dictionary<string, object>(source.m_Values);
            m_Keywords = new HashSet<string>(source.m_Keywords);
        }

        public Shader shader { get; set; }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }

        private T Get<T>(string name) => m_Values.TryGetValue(name, out object v) && v is T t ? t : default;
        public void SetTexture(string name, Texture value) => m_Values[name] = value;
        public Texture GetTexture(string name) => Get<Texture>(name);
        public void SetFloat(string name, float value) => m_Values[name] = value;
        public float GetFloat(string name) => Get<float>(name);
        public void SetVector(string name, Vector4 value) => m_Values[name] = value;
        public void EnableKeyword(string keyword) => m_Keywords.Add(keyword);
        public void DisableKeyword(string keyword) => m_Keywords.Remove(keyword);
    }

    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];
        private int[] m_Triangles = new int[0];

        public Vector3[] vertices
        {
            get => (Vector3[])m_Vertices.Clone();
            set => m_Vertices = (Vector3[])(value ?? new Vector3[0]).Clone();
        }

        public int[] triangles { get => (int[])m_Triangles.Clone(); set => m_Triangles = (int[])(value ?? new int[0]).Clone(); }
        public int vertexCount => m_Vertices.Length;

        /// <summary>
        /// The submesh argument is ignored here and the whole triangle list comes back, while Unity
        /// returns the indices of the given submesh only.
        /// </summary>
        public int[] GetIndices(int submesh) => triangles;
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// Read-only and always true in this stub, while Unity's Renderer.enabled can be set.
        /// </summary>
        public bool enabled { get; } = true;
        // Settable: the host decides what is on screen.
        public bool isVisible { get; set; }
        internal bool m_SentVisible;
        public Material[] materials { get; set; } = new Material[0];
        public Material sharedMaterial { get => materials.Length > 0 ? materials[0] : null; set => materials = new[] { value }; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }

    public sealed class ComputeShader : Object
    {
        private ComputeShader()
        {
        }

        public void SetFloat(string name, float value)
        {
        }

        public void SetInt(string name, int value)
        {
        }

        public void SetBuffer(int kernelIndex, string name, ComputeBuffer buffer)
        {
        }

        public void SetTexture(int kernelIndex, string name, Texture texture)
        {
        }

        /// <summary>
        /// Runs nothing in this stub, while Unity executes the kernel on the GPU, so buffers and
        /// textures are never written.
        /// </summary>
        public void Dispatch(int kernelIndex, int threadGroupsX, int threadGroupsY, int threadGroupsZ)
        {
        }

        /// <summary>
        /// Gives 8, 8, 1 for any kernel in this stub, while Unity reports the sizes that kernel
        /// declares.
        /// </summary>
        public void GetKernelThreadGroupSizes(int kernelIndex, out uint x, out uint y, out uint z)
        {
            x = 8;
            y = 8;
            z = 1;
        }
    }

    public sealed class ComputeBuffer
    {
        public ComputeBuffer(int count, int stride)
        {
            this.count = count;
        }

        public int count { get; }
    }

    public static class Graphics
    {
        /// <summary>
        /// Copies no pixels in this stub, unlike Unity, so the destination keeps whatever it held.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        public static void CopyTexture(Texture src, int srcElement, int srcMip, int srcX, int srcY, int srcWidth, int srcHeight, Texture dst, int dstElement, int dstMip, int dstX, int dstY)
        {
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType { Null = 4 }

    public struct RenderTargetIdentifier
    {
        private readonly Texture m_Texture;

        public RenderTargetIdentifier(Texture texture)
        {
            m_Texture = texture;
        }

        public static implicit operator RenderTargetIdentifier(Texture texture) => new RenderTargetIdentifier(texture);
    }

    /// <summary>
    /// Records no commands in this stub, while Unity queues them to run when the buffer is
    /// executed.
    /// </summary>
    public class CommandBuffer
    {
        public void Clear()
        {
        }

        public void SetComputeBufferParam(ComputeShader computeShader, int kernelIndex, string name, ComputeBuffer buffer)
        {
        }

        public void SetComputeTextureParam(ComputeShader computeShader, int kernelIndex, string name, RenderTargetIdentifier rt)
        {
        }

        public void SetComputeIntParam(ComputeShader computeShader, string name, int val)
        {
        }

        public void DispatchCompute(ComputeShader computeShader, int kernelIndex, int threadGroupsX, int threadGroupsY, int threadGroupsZ)
        {
        }
    }
}
