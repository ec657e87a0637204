// Stand-in for UnityEngine.GUIText: nothing is drawn.
namespace UnityEngine
{
    public class GUIText : GUIElement
    {
        public string text { get; set; } = string.Empty;

        public int fontSize { get; set; }

        public Color color { get; set; } = new Color(1f, 1f, 1f);
    }
}
