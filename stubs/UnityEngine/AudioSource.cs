// Stand-in for UnityEngine.AudioSource: nothing is audible.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public bool playOnAwake { get; set; } = true;

        public void Play()
        {
        }
    }
}
