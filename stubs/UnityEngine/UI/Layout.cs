// Stand-in for Unity UI layout (UnityEngine.UI layout groups, AspectRatioFitter, LayoutRebuilder): holds its settings, lays nothing out.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : EventSystems.UIBehaviour
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        /// <summary>
        /// Unlike Unity's, setting padding here marks no layout for rebuild.
        /// </summary>
        public RectOffset padding { get => m_Padding; set => m_Padding = value; }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup { }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    [RequireComponent(typeof(RectTransform))]
    public class AspectRatioFitter : EventSystems.UIBehaviour
    {
        public enum AspectMode { None, WidthControlsHeight, HeightControlsWidth, FitInParent, EnvelopeParent }
        [SerializeField] AspectMode m_AspectMode;
        public AspectMode aspectMode { get => m_AspectMode; set => m_AspectMode = value; }
    }

    public static class LayoutRebuilder
    {
        // Layout places what is drawn; nothing is drawn here, so there is nothing to rebuild.
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }
}
