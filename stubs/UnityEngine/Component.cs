// Stand-in for UnityEngine.Component: a part of a GameObject, with Unity 4's shortcut properties.
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return this.gameObject.transform; }
        }

        /// <summary>
        /// Getter only; in Unity, setting a component's name or tag sets its GameObject's.
        /// </summary>
        public override string name
        {
            get { return this.gameObject.name; }
        }

        public string tag
        {
            get { return this.gameObject.tag; }
        }

        public GUIText guiText
        {
            get { return this.GetComponent<GUIText>(); }
        }

        public GUITexture guiTexture
        {
            get { return this.GetComponent<GUITexture>(); }
        }

        public Rigidbody rigidbody
        {
            get { return this.GetComponent<Rigidbody>(); }
        }

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName, object value = null)
        {
            this.gameObject.SendMessage(methodName, value);
        }

        /// <summary>
        /// A copy with the same field values, for Instantiate.
        /// </summary>
        internal virtual Component Copy(GameObject owner)
        {
            Component copy = (Component)this.MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }
}
