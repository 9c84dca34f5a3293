// Stand-in for the Unity engine (UnityEngine.Font): the engine's font rasteriser is not rebuilt. A requested character gets a
// glyph box and advance computed from the font size, and a place in the font's texture, with no pixels drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FontStyle { Normal }

    public struct CharacterInfo
    {
        public int advance;
        public int minX, maxX, minY, maxY;
        public Vector2 uvBottomLeft;
        public int glyphWidth => maxX - minX;
        public int glyphHeight => maxY - minY;
    }

    public sealed class Font : Object
    {
        private const int AtlasSize = 1024;
        private readonly Dictionary<(char, int), CharacterInfo> m_Glyphs = new Dictionary<(char, int), CharacterInfo>();
        private int m_NextX, m_NextY, m_RowHeight;

        private Font()
        {
        }

        public Material material { get; private set; }

        public static Font CreateDynamicFontFromOSFont(string fontname, int size)
        {
            var font = new Font { name = fontname, material = new Material((Shader)null) };
            font.material.mainTexture = new Texture2D(AtlasSize, AtlasSize, TextureFormat.Alpha8, false);
            return font;
        }

        // A letter's box is half the size wide and 0.7 of it high, its advance 0.6 of it; white space has no box and
        // advances 0.3 of the size. Boxes are placed in rows across the texture.
        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
            foreach (char c in characters)
            {
                if (m_Glyphs.ContainsKey((c, size)))
                {
                    continue;
                }
                bool blank = char.IsWhiteSpace(c);
                var info = new CharacterInfo
                {
                    advance = (int)System.Math.Ceiling(size * (blank ? 0.3f : 0.6f)),
                    maxX = blank ? 0 : (int)System.Math.Ceiling(size * 0.5f),
                    maxY = blank ? 0 : (int)System.Math.Ceiling(size * 0.7f)
                };
                if (m_NextX + info.maxX > AtlasSize)
                {
                    m_NextX = 0;
                    m_NextY += m_RowHeight;
                    m_RowHeight = 0;
                }
                info.uvBottomLeft = new Vector2((float)m_NextX / AtlasSize, (float)m_NextY / AtlasSize);
                m_NextX += info.maxX;
                m_RowHeight = Mathf.Max(m_RowHeight, info.maxY);
                m_Glyphs[(c, size)] = info;
            }
        }

        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style) => m_Glyphs.TryGetValue((ch, size), out info);
    }
}
