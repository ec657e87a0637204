// Stand-in for UnityEngine.GUIElement. GetScreenRect follows one plain rule: the rect starts at the
// object's viewport position scaled to the screen; a GUIText's rect is fontSize high and half a
// fontSize wide for each character of its text, any other element's is empty.
namespace UnityEngine
{
    public class GUIElement : Behaviour
    {
        public Rect GetScreenRect()
        {
            GUIText label = this as GUIText;
            float height = label == null ? 0f : label.fontSize;
            float width = label == null ? 0f : height * 0.5f * label.text.Length;
            return new Rect(this.transform.position.x * Screen.width, this.transform.position.y * Screen.height, width, height);
        }
    }
}
