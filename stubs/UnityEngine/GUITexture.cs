// Stand-in for UnityEngine.GUITexture: nothing is drawn.
namespace UnityEngine
{
    public class GUITexture : GUIElement
    {
        public Texture texture { get; set; }
    }
}
