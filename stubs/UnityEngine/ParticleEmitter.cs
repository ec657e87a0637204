// Stand-in for UnityEngine.ParticleEmitter: the emit switch, no particles.
namespace UnityEngine
{
    public class ParticleEmitter : Component
    {
        public bool emit { get; set; }
    }
}
