// Stand-in for UnityEngine.Resources: Load answers the AudioClip of that name when the game ships
// Resources/<name>.wav beside it, else null.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            bool shipped = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav"));
            return shipped ? new AudioClip { name = path } : null;
        }
    }
}
