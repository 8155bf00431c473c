// Stand-in for Unity's renderers, render textures, Canvas and CanvasGroup (UnityEngine): they hold their values and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class MaterialPropertyBlock
    {
        readonly Dictionary<int, Color> colors = new Dictionary<int, Color>();
        public void SetColor(int nameID, Color value) => colors[nameID] = value;
        public void Clear() => colors.Clear();
        internal void CopyTo(MaterialPropertyBlock other) { other.colors.Clear(); foreach (var kv in colors) other.colors[kv.Key] = kv.Value; }
    }

    public class Renderer : Component
    {
        [SerializeField] Material m_Material;
        readonly MaterialPropertyBlock block = new MaterialPropertyBlock();
        public Material material { get => m_Material; set => m_Material = value; }
        public void SetPropertyBlock(MaterialPropertyBlock properties) => properties.CopyTo(block);
        public void GetPropertyBlock(MaterialPropertyBlock dest) => block.CopyTo(dest);

        // A blank object (its prefab is missing) was drawn with a material, which is missing art too: a blank one.
        void Awake() { if (m_Material == null && gameObject.isBlank) m_Material = new Material { name = GetType().Name }; }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] int m_SortingOrder;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }
        public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;

        public int positionCount
        {
            get => positions.Length;
            set => System.Array.Resize(ref positions, Mathf.Max(0, value));
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class RenderTexture : Texture
    {
        // Frees the texture's memory on the graphics card; none is held here.
        public void Release() { }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        [SerializeField] string m_SortingLayerName = "Default";
        [SerializeField] Camera m_WorldCamera;
        public string sortingLayerName { get => m_SortingLayerName; set => m_SortingLayerName = value; }
        public Camera worldCamera { get => m_WorldCamera; set => m_WorldCamera = value; }
    }

    public class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Alpha = 1f;
        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
    }

    // Named by the game only in `using static` lines.
    public sealed class GraphicsBuffer { }
}
