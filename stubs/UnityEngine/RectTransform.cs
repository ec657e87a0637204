// Stand-in for UnityEngine.RectTransform: the Transform of a UI object.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
    }
}
