// Stand-in for UnityEngine's asset types (Unity engine): Texture, Texture2D, RenderTexture, Sprite, Material,
// Font + CharacterInfo, TextAsset. Art is missing here: these are blank placeholders holding state.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; } = 64;
        public virtual int height { get; set; } = 64;
    }

    public sealed class Texture2D : Texture
    {
        internal Texture2D() { }
        /// <summary>
        /// Only stores the size; Unity also allocates the pixel data.
        /// </summary>
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public sealed class RenderTexture : Texture
    {
        internal RenderTexture() { }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 64, 64);
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

        internal Material() { }
        public Material(Material source)
        {
            name = source.name; color = source.color;
            foreach (var p in source.m_Offsets) m_Offsets[p.Key] = p.Value;
            foreach (var p in source.m_Textures) m_Textures[p.Key] = p.Value;
        }

        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Texture GetTexture(string name) => m_Textures.TryGetValue(name, out var t) ? t : null;
        public void SetTexture(string name, Texture value) { m_Textures[name] = value; }
        public Vector2 GetTextureOffset(string name) => m_Offsets.TryGetValue(name, out var v) ? v : Vector2.zero;
        public void SetTextureOffset(string name, Vector2 value) { m_Offsets[name] = value; }
    }

    public struct CharacterInfo
    {
        public int advance;
    }

    /// No glyphs: every character has a fixed advance (half the font size, a full size for CJK and other wide characters).
    public sealed class Font : Object
    {
        public int fontSize { get; set; } = 14;
        /// <summary>
        /// Empty here; Unity renders the requested glyphs into the font texture.
        /// </summary>
        public void RequestCharactersInTexture(string characters, int size = 0) { }
        /// <summary>
        /// Always true, even for characters never requested; Unity returns false for a character
        /// missing from the font texture.
        /// </summary>
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size = 0)
        {
            if (size <= 0) size = fontSize;
            info = new CharacterInfo { advance = ch >= 0x2E80 ? size : (size + 1) / 2 };
            return true;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

        public byte[] bytes => m_Bytes;
        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }
        public override string ToString() => text;
    }
}
