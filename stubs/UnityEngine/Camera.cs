// Stand-in for UnityEngine.Camera: renders nothing.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}
