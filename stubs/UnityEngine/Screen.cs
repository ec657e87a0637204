// Stand-in for UnityEngine.Screen: 800 x 480 unless the host sets another size.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; internal set; } = 800;

        public static int height { get; internal set; } = 480;
    }
}
