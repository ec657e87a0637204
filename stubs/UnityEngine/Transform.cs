// Stand-in for UnityEngine.Transform: local and world position and rotation through the parent
// chain (scale is not passed to children), children in order, LookAt and Rotate.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's SetParent(p) and its parent setter both keep the world position by default. Here
    /// both keep the local values, so the world position and rotation of a reparented object jump
    /// to follow its new parent.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        private List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get { return this.parentTransform; }
            set { this.SetParent(value); }
        }

        public int childCount
        {
            get { return this.children.Count; }
        }

        public Vector3 position
        {
            get { return this.parent == null ? this.localPosition : this.parent.position + this.parent.rotation * this.localPosition; }
            set { this.localPosition = this.parent == null ? value : Quaternion.Inverse(this.parent.rotation) * (value - this.parent.position); }
        }

        public Quaternion rotation
        {
            get { return this.parent == null ? this.localRotation : this.parent.rotation * this.localRotation; }
            set { this.localRotation = this.parent == null ? value : Quaternion.Inverse(this.parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return this.rotation.eulerAngles; }
        }

        /// <summary>
        /// Keeps the local values.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            if (this.parentTransform != null)
            {
                this.parentTransform.children.Remove(this);
            }
            this.parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }

        /// <summary>
        /// Turns +z toward the point, up along world y.
        /// </summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - this.position;
            float yaw = (float)(Math.Atan2(direction.x, direction.z) * 180.0 / Math.PI);
            float pitch = (float)(-Math.Atan2(direction.y, Math.Sqrt(direction.x * direction.x + direction.z * direction.z)) * 180.0 / Math.PI);
            this.rotation = Quaternion.Euler(pitch, yaw, 0f);
        }

        /// <summary>
        /// Turns about the local axis.
        /// </summary>
        public void Rotate(Vector3 axis, float angle)
        {
            this.localRotation = this.localRotation * Quaternion.AngleAxis(angle, axis);
        }

        public IEnumerator GetEnumerator()
        {
            return this.children.ToArray().GetEnumerator();
        }
    }
}
