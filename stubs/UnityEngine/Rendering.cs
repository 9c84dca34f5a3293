// Stand-in for the Unity engine (shaders, materials, meshes, renderers, GPU compute): inert, keeps assigned values, so the SDK runs outside Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }

    public enum SpriteDrawMode { Simple, Sliced, Tiled }

    public sealed class Shader : Object
    {
        private Shader()
        {
        }

        public static Shader Find(string name) => new Shader { name = name };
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
            renderQueue = source.renderQueue;
            name = source.name;
            m_Values = new Dictionary<string, object>(source.m_Values);
            m_Keywords = new HashSet<string>(source.m_Keywords);
        }

        internal override Object CloneObject() => new Material(this);

        public Shader shader { get; set; }
        public int renderQueue { get; set; } = 2000;
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

        private T Get<T>(string name) => m_Values.TryGetValue(name, out object v) && v is T t ? t : default;
        public bool HasProperty(string name) => true;
        public void SetTexture(string name, Texture value) => m_Values[name] = value;
        public Texture GetTexture(string name) => Get<Texture>(name);
        public void SetFloat(string name, float value) => m_Values[name] = value;
        public float GetFloat(string name) => Get<float>(name);
        public void SetInt(string name, int value) => m_Values[name] = value;
        public int GetInt(string name) => Get<int>(name);
        public void SetVector(string name, Vector4 value) => m_Values[name] = value;
        public Vector4 GetVector(string name) => Get<Vector4>(name);
        public void SetColor(string name, Color value) => m_Values[name] = value;
        public Color GetColor(string name) => Get<Color>(name);
        public void EnableKeyword(string keyword) => m_Keywords.Add(keyword);
        public void DisableKeyword(string keyword) => m_Keywords.Remove(keyword);
        public bool IsKeywordEnabled(string keyword) => m_Keywords.Contains(keyword);
    }

    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];
        private int[] m_Triangles = new int[0];

        public Vector3[] vertices
        {
            get => (Vector3[])m_Vertices.Clone();
            set
            {
                m_Vertices = (Vector3[])(value ?? new Vector3[0]).Clone();
                RecalculateBounds();
            }
        }

        public int[] triangles { get => (int[])m_Triangles.Clone(); set => m_Triangles = (int[])(value ?? new int[0]).Clone(); }
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Bounds bounds { get; set; }
        public int vertexCount => m_Vertices.Length;
        public int subMeshCount => 1;

        public int[] GetIndices(int submesh) => triangles;
        public void SetIndices(int[] indices, MeshTopology topology, int submesh) => triangles = indices;

        public void RecalculateBounds()
        {
            if (m_Vertices.Length == 0)
            {
                bounds = default;
                return;
            }
            var b = new Bounds(m_Vertices[0], Vector3.zero);
            foreach (Vector3 v in m_Vertices)
            {
                b.Encapsulate(v);
            }
            bounds = b;
        }
    }

    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
        public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        // Settable: the host decides what is on screen.
        public bool isVisible { get; set; }
        internal bool m_SentVisible;
        public Material[] materials { get; set; } = new Material[0];
        public Material sharedMaterial { get => materials.Length > 0 ? materials[0] : null; set => materials = new[] { value }; }
        public Material material { get => sharedMaterial; set => sharedMaterial = value; }
        public int sortingOrder { get; set; }

        internal virtual Bounds? localBounds => GetComponent<MeshFilter>()?.sharedMesh?.bounds;

        // World-space box around the local bounds (mesh or sprite), or a zero-size box at the position.
        public Bounds bounds
        {
            get
            {
                Bounds? local = localBounds;
                if (local == null)
                {
                    return new Bounds(transform.position, Vector3.zero);
                }
                Vector3 min = local.Value.min, max = local.Value.max;
                var world = new Bounds(transform.TransformPoint(min), Vector3.zero);
                for (int i = 1; i < 8; i++)
                {
                    world.Encapsulate(transform.TransformPoint(new Vector3((i & 1) == 0 ? min.x : max.x, (i & 2) == 0 ? min.y : max.y, (i & 4) == 0 ? min.z : max.z)));
                }
                return world;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 size { get; set; }
        public SpriteDrawMode drawMode { get; set; }

        internal override Bounds? localBounds => sprite == null ? (Bounds?)null : sprite.bounds;
    }

    public sealed class ComputeShader : Object
    {
        private ComputeShader()
        {
        }

        public int FindKernel(string name) => 0;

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

        public void Dispatch(int kernelIndex, int threadGroupsX, int threadGroupsY, int threadGroupsZ)
        {
        }

        public void GetKernelThreadGroupSizes(int kernelIndex, out uint x, out uint y, out uint z)
        {
            x = 8;
            y = 8;
            z = 1;
        }
    }

    public sealed class ComputeBuffer : IDisposable
    {
        private Array m_Data;
        private bool m_Released;

        public ComputeBuffer(int count, int stride)
        {
            this.count = count;
            this.stride = stride;
        }

        public int count { get; }
        public int stride { get; }
        public bool IsValid() => !m_Released;

        public void SetData(Array data) => m_Data = (Array)data.Clone();

        public void GetData(Array data)
        {
            if (m_Data != null && data.GetType() == m_Data.GetType())
            {
                Array.Copy(m_Data, data, Math.Min(m_Data.Length, data.Length));
            }
        }

        public void Release() => m_Released = true;
        public void Dispose() => Release();
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType { Null = 4, Direct3D11 = 2, OpenGLES3 = 11, Metal = 16, Vulkan = 21 }

    public class RenderPipelineAsset : ScriptableObject
    {
    }

    public static class GraphicsSettings
    {
        public static RenderPipelineAsset currentRenderPipeline => null;
    }

    public struct RenderTargetIdentifier
    {
        private readonly Texture m_Texture;

        public RenderTargetIdentifier(Texture texture)
        {
            m_Texture = texture;
        }

        public static implicit operator RenderTargetIdentifier(Texture texture) => new RenderTargetIdentifier(texture);
    }

    public class CommandBuffer : IDisposable
    {
        public string name { get; set; } = "";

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

        public void SetComputeFloatParam(ComputeShader computeShader, string name, float val)
        {
        }

        public void DispatchCompute(ComputeShader computeShader, int kernelIndex, int threadGroupsX, int threadGroupsY, int threadGroupsZ)
        {
        }

        public void Blit(Texture source, RenderTexture dest)
        {
        }

        public void Release()
        {
        }

        public void Dispose() => Release();
    }
}
