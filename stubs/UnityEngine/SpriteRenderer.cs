// Stand-in for UnityEngine.SpriteRenderer: holds the sprite, draws nothing.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }
}
