// Stand-in for UnityEngine.AudioClip: a name, no samples.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
