// Stand-in for UnityEngine.Rigidbody: its switches, no physics.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }

        public bool freezeRotation { get; set; }
    }
}
