// Stand-in for UnityEngine.UI.Text: nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = string.Empty;

        public Color color { get; set; } = new Color(1f, 1f, 1f);
    }
}
