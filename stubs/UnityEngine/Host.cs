// The host's side of the engine stand-in, which the game never calls: the example and the tests
// register scenes built in code, load the first, set input and step frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroying = new List<GameObject>();
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>
        /// Clears the scene, the scenes, PlayerPrefs, time, input and the ad stand-ins.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                go.components.ForEach(component => component.destroyed = true);
            }
            objects.Clear();
            destroying.Clear();
            scenes.Clear();
            PlayerPrefs.values.Clear();
            Application.pendingLevel = null;
            Application.loadedLevelName = string.Empty;
            Time.deltaTime = Time.time = Time.timeSinceLevelLoad = 0f;
            Time.timeScale = 1f;
            Time.frameCount = 0;
            AudioListener.pause = false;
            SetScreen(800, 480);
            Input.touches = new Touch[0];
            Input.keysDown.Clear();
            Input.keysUp.Clear();
            UnityEngine.Advertisements.Advertisement.initialized = false;
            ChartboostSDK.Chartboost.Reset();
            AdColony.Reset();
        }

        public static void Register(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        /// <summary>
        /// Loads a registered scene at once, as the first scene of the game.
        /// </summary>
        public static void Load(string sceneName)
        {
            Application.LoadLevel(sceneName);
            LoadPending();
        }

        /// <summary>
        /// A GameObject kept out of the scene, which Instantiate copies into it.
        /// </summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            GameObject prefab = new GameObject(name, components);
            prefab.prefab = true;
            return prefab;
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        public static void SetTouches(params Touch[] touches)
        {
            Input.touches = touches;
        }

        public static void SetKeyDown(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        public static void SetKeyUp(KeyCode key)
        {
            Input.keysUp.Add(key);
        }

        /// <summary>
        /// Frames of the given length until that much unscaled time has passed.
        /// </summary>
        public static void Run(float seconds, float frame = 0.1f)
        {
            for (float passed = 0f; passed < seconds - 0.0001f; passed += frame)
            {
                Step(frame);
            }
        }

        /// <summary>
        /// One frame: pending Awake and OnEnable, then Start, Update, due Invokes and coroutines,
        /// destroys, and last a pending level load; the frame's input is cleared after.
        /// </summary>
        public static void Step(float frame)
        {
            Time.frameCount++;
            Time.deltaTime = frame * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Live())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    behaviour.Call("Awake", null);
                }
                if (behaviour.enabled && !behaviour.enableCalled && behaviour)
                {
                    behaviour.enableCalled = true;
                    behaviour.Call("OnEnable", null);
                }
            }
            foreach (MonoBehaviour behaviour in Live().Where(behaviour => behaviour.awoken && !behaviour.started && behaviour.enabled))
            {
                behaviour.started = true;
                MethodInfo start = behaviour.Method("Start");
                IEnumerator routine = start == null ? null : behaviour.Run(start, null) as IEnumerator;
                if (routine != null)
                {
                    behaviour.StartCoroutine(routine);
                }
            }
            foreach (MonoBehaviour behaviour in Live().Where(behaviour => behaviour.started && behaviour.enabled))
            {
                behaviour.Call("Update", null);
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.RunInvokes();
            }
            foreach (MonoBehaviour behaviour in Live())
            {
                behaviour.RunCoroutines();
            }
            destroying.ForEach(go => go.DestroyNow());
            destroying.Clear();
            LoadPending();
            Input.touches = new Touch[0];
            Input.keysDown.Clear();
            Input.keysUp.Clear();
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(go => go.InScene).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        /// <summary>
        /// Behaviours of active objects; each is checked again when its turn comes.
        /// </summary>
        private static IEnumerable<MonoBehaviour> Live()
        {
            return Behaviours().Where(behaviour => behaviour && behaviour.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Destroys every object that DontDestroyOnLoad does not keep, then builds the scene.
        /// </summary>
        private static void LoadPending()
        {
            string level = Application.pendingLevel;
            if (level == null)
            {
                return;
            }
            Application.pendingLevel = null;
            foreach (GameObject go in objects.Where(go => go.transform.parent == null && !go.keptOnLoad && !go.prefab).ToList())
            {
                go.DestroyNow();
            }
            Application.loadedLevelName = level;
            Time.timeSinceLevelLoad = 0f;
            scenes[level]();
        }
    }
}
