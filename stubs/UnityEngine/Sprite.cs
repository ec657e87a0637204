// Stand-in for UnityEngine.Sprite: a name, no image.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
