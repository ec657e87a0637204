// Stand-in for UnityEngine.Application: LoadLevel builds a scene that the host registered, at the
// end of the frame (see Host.Step); OpenURL and Quit only write to the log.
namespace UnityEngine
{
    public static class Application
    {
        internal static string pendingLevel;

        public static string loadedLevelName { get; internal set; } = string.Empty;

        public static void LoadLevel(string name)
        {
            if (Host.scenes.ContainsKey(name))
            {
                pendingLevel = name;
            }
            else
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
        }
    }
}
