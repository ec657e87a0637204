// Stand-in for UnityEngine.Collider: no physics; the host delivers a trigger enter as
// SendMessage("OnTriggerEnter", collider).
namespace UnityEngine
{
    public class Collider : Component
    {
    }
}
