// Stand-in for UnityEngine.GameObject: an object of the current scene with its Transform and
// components, its active state, lookups by name and tag, and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        internal bool prefab;

        /// <summary>
        /// Made active in the current scene; a RectTransform among the types makes it a UI object.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            this.tag = "Untagged";
            this.activeSelf = true;
            // Awake and OnEnable of these components wait for the next Host.Step; Unity runs them
            // inside the constructor.
            this.transform = (Transform)this.AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (Type type in components.Where(type => !typeof(Transform).IsAssignableFrom(type)))
            {
                this.AddComponent(type);
            }
            Host.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public string tag { get; set; }

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool InScene
        {
            get { return !this.Root().prefab; }
        }

        /// <summary>
        /// Deactivating calls OnDisable at once, but activating calls nothing until the next
        /// Host.Step; Unity runs Awake and OnEnable inside SetActive(true).
        /// </summary>
        public void SetActive(bool value)
        {
            if (!value)
            {
                this.Disable();
            }
            this.activeSelf = value;
        }

        /// <summary>
        /// Unity calls Awake, and OnEnable when active, inside AddComponent; here both wait for the
        /// next Host.Step, so Awake sees fields set right after.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            return (T)this.AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            this.components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return this.components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the method of that name, of any access, on every MonoBehaviour of an active object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!this.activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (MonoBehaviour behaviour in this.components.OfType<MonoBehaviour>().ToList())
            {
                received |= behaviour.Call(methodName, value);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            // This takes only a whole-name match; Unity's Find also takes a slash-separated path
            // through the hierarchy.
            return Active().FirstOrDefault(go => go.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // An undefined tag just matches nothing here; Unity throws for a tag missing from its
            // tag list.
            return Active().FirstOrDefault(go => go.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Active().Where(go => go.tag == tag).ToArray();
        }

        private static IEnumerable<GameObject> Active()
        {
            return Host.objects.Where(go => go.InScene && go.activeInHierarchy);
        }

        internal GameObject Root()
        {
            return this.transform.parent == null ? this : this.transform.parent.gameObject.Root();
        }

        internal List<GameObject> Hierarchy()
        {
            List<GameObject> all = new List<GameObject> { this };
            foreach (Transform child in this.transform)
            {
                all.AddRange(child.gameObject.Hierarchy());
            }
            return all;
        }

        /// <summary>
        /// OnDisable for the enabled behaviours below this object; their coroutines end.
        /// </summary>
        internal void Disable()
        {
            foreach (MonoBehaviour behaviour in this.Hierarchy().SelectMany(go => go.components.OfType<MonoBehaviour>()))
            {
                behaviour.coroutines.Clear();
                if (behaviour.enableCalled)
                {
                    behaviour.enableCalled = false;
                    behaviour.Call("OnDisable", null);
                }
            }
        }

        internal void DestroyNow()
        {
            if (this.destroyed)
            {
                return;
            }
            this.Disable();
            this.transform.SetParent(null);
            foreach (GameObject go in this.Hierarchy())
            {
                go.destroyed = true;
                go.components.ForEach(component => component.destroyed = true);
                Host.objects.Remove(go);
            }
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(this.name, this.transform.GetType());
            copy.tag = this.tag;
            copy.activeSelf = this.activeSelf;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = this.transform.localPosition;
            copy.transform.localRotation = this.transform.localRotation;
            copy.transform.localScale = this.transform.localScale;
            foreach (Component component in this.components.Where(component => !(component is Transform)))
            {
                copy.components.Add(component.Copy(copy));
            }
            foreach (Transform child in this.transform)
            {
                child.gameObject.Clone(copy.transform);
            }
            return copy;
        }
    }
}
