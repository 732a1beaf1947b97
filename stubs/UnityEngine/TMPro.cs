// Stand-in for TextMesh Pro (TMPro): text components that hold their text and settings. ForceMeshUpdate
// lays the characters out as quads in a line (half the font size each), so the code that moves the
// vertices finds them; nothing is drawn.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : Object
    {
        public Material material { get; set; }
    }

    public struct TMP_CharacterInfo
    {
        public char character;
        public bool isVisible;
        public int materialReferenceIndex;
        public int vertexIndex;
        public float baseLine;
    }

    public struct TMP_MeshInfo
    {
        public Vector3[] vertices;
        public Color32[] colors32;
    }

    public class TMP_TextInfo
    {
        public int characterCount;
        public TMP_CharacterInfo[] characterInfo = new TMP_CharacterInfo[0];
        public TMP_MeshInfo[] meshInfo = { new TMP_MeshInfo { vertices = new Vector3[0], colors32 = new Color32[0] } };
    }

    public class TMP_SubMesh : MonoBehaviour
    {
        public Material sharedMaterial { get; set; }
    }

    public abstract class TMP_Text : MaskableGraphic
    {
        [SerializeField] protected string m_text = "";
        [SerializeField] protected TMP_FontAsset m_fontAsset;
        [SerializeField] protected float m_fontSize = 36f;
        [SerializeField] protected float m_characterSpacing;

        private Material _fontMaterial;
        private TMP_TextInfo _textInfo;

        public virtual string text { get { return m_text; } set { m_text = value ?? ""; _textInfo = null; } }
        public TMP_FontAsset font { get { return m_fontAsset; } set { m_fontAsset = value; } }
        public float fontSize { get { return m_fontSize; } set { m_fontSize = value; _textInfo = null; } }
        public float characterSpacing { get { return m_characterSpacing; } set { m_characterSpacing = value; _textInfo = null; } }
        public Material fontMaterial
        {
            get { return _fontMaterial ?? (_fontMaterial = new Material(m_fontAsset != null && m_fontAsset.material != null ? m_fontAsset.material : material)); }
            set { _fontMaterial = value; }
        }
        /// <summary>
        /// Goes through fontMaterial, so reading it makes and keeps a copy of the font asset's
        /// material, while TextMesh Pro returns the shared material without making an instance.
        /// </summary>
        public Material fontSharedMaterial { get { return fontMaterial; } set { _fontMaterial = value; } }
        public TMP_TextInfo textInfo { get { if (_textInfo == null) ForceMeshUpdate(); return _textInfo; } }

        private float Advance { get { return m_fontSize * 0.5f + m_characterSpacing * 0.01f * m_fontSize; } }

        public Bounds bounds
        {
            get
            {
                float width = m_text.Length * Advance;
                return new Bounds(Vector3.zero, new Vector3(width, m_text.Length > 0 ? m_fontSize : 0f, 0f));
            }
        }

        public void SetText(string value) { text = value; }

        public void ForceMeshUpdate()
        {
            var info = new TMP_TextInfo { characterCount = m_text.Length, characterInfo = new TMP_CharacterInfo[m_text.Length] };
            float advance = Advance, left = -m_text.Length * advance / 2f;
            int visible = m_text.Count(c => !char.IsWhiteSpace(c));
            var vertices = new Vector3[visible * 4];
            int v = 0;
            for (int i = 0; i < m_text.Length; i++)
            {
                bool isVisible = !char.IsWhiteSpace(m_text[i]);
                info.characterInfo[i] = new TMP_CharacterInfo { character = m_text[i], isVisible = isVisible, vertexIndex = isVisible ? v : 0 };
                if (!isVisible) continue;
                float x0 = left + i * advance, x1 = x0 + advance;
                vertices[v++] = new Vector3(x0, 0f, 0f);
                vertices[v++] = new Vector3(x0, m_fontSize, 0f);
                vertices[v++] = new Vector3(x1, m_fontSize, 0f);
                vertices[v++] = new Vector3(x1, 0f, 0f);
            }
            info.meshInfo = new[] { new TMP_MeshInfo { vertices = vertices, colors32 = new Color32[vertices.Length] } };
            _textInfo = info;
        }

        /// <summary>
        /// Empty here: vertex changes made through textInfo are not pushed anywhere, whereas
        /// TextMesh Pro uploads them to the text's mesh.
        /// </summary>
        public void UpdateVertexData() { }
    }

    public class TextMeshPro : TMP_Text
    {
        public TMP_SubMesh[] SubMeshes { get { return GetComponentsInChildren<TMP_SubMesh>(); } }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
