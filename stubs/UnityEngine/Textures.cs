// Stand-in for the Unity engine (UnityEngine textures and sprites): inert, keeps sizes and values, so the SDK runs outside Unity.
using System;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, RGBA32 = 4 }

    public enum RenderTextureFormat { ARGB32 = 0, Default = 7 }

    public enum RenderTextureReadWrite { Default, Linear }

    public enum FilterMode { Bilinear }

    public enum TextureWrapMode { Clamp }

    public enum SpriteMeshType { FullRect, Tight }

    public class Texture : Object
    {
        private int m_Width, m_Height;

        public virtual int width { get => m_Width; set => m_Width = value; }
        public virtual int height { get => m_Height; set => m_Height = value; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        private Texture2D()
        {
        }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        /// <summary>
        /// Format and mipChain are ignored in this stub, while Unity allocates the texture with
        /// them.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        public static Texture2D CreateExternalTexture(int width, int height, TextureFormat format, bool mipChain, bool linear, IntPtr nativeTex) => new Texture2D(width, height, format, mipChain);

        /// <summary>
        /// Reads nothing in this stub, while Unity copies screen pixels into the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        /// <summary>
        /// Gives Color.clear for every pixel in this stub, while Unity returns the stored colour.
        /// </summary>
        public Color GetPixel(int x, int y) => Color.clear;

        public void Apply()
        {
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default, RenderTextureReadWrite.Default)
        {
        }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            this.width = width;
            this.height = height;
        }

        public bool isPowerOfTwo { get; set; }

        public void Release()
        {
        }
    }

    public sealed class Sprite : Object
    {
        private Sprite()
        {
        }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) => Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight);

        /// <summary>
        /// Extrude and meshType are ignored in this stub, while Unity uses them to build the
        /// sprite's mesh.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType)
        {
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit };
        }

        public Bounds bounds => new Bounds(new Vector2(rect.width / 2f - pivot.x, rect.height / 2f - pivot.y) / pixelsPerUnit, rect.size / pixelsPerUnit);

        // The four corners in local units, relative to the pivot: bottom-left, top-left, top-right, bottom-right.
        public Vector2[] vertices
        {
            get
            {
                Vector2 min = -pivot / pixelsPerUnit, max = (rect.size - pivot) / pixelsPerUnit;
                return new[] { min, new Vector2(min.x, max.y), max, new Vector2(max.x, min.y) };
            }
        }
    }
}
