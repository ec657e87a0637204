// Stand-in for UnityEngine.Time: the host's frames set it (see Host.Step); all of it is scaled time.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }

        public static float timeSinceLevelLoad { get; internal set; }

        public static float timeScale { get; set; } = 1f;

        internal static int frameCount { get; set; }
    }
}
