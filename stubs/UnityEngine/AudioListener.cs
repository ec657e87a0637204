// Stand-in for UnityEngine.AudioListener: the global pause switch.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
    }
}
