// Stand-in for UnityEngine.Quaternion, on System.Numerics; Euler angles in degrees, applied in
// Unity's order z, x, y.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, where AngleAxis and Inverse are public, this stub makes them internal, so game
    /// code cannot call them. It also defines no == operator, which Unity's Quaternion has.
    /// </summary>
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        private Quaternion(Numerics.Quaternion q)
        {
            this.x = q.X;
            this.y = q.Y;
            this.z = q.Z;
            this.w = q.W;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(Numerics.Quaternion.Identity); }
        }

        /// <summary>
        /// In degrees, each in [0, 360).
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                double pitch = Math.Asin(Math.Clamp(2.0 * (this.w * this.x - this.y * this.z), -1.0, 1.0));
                double yaw = Math.Atan2(2.0 * (this.w * this.y + this.x * this.z), 1.0 - 2.0 * (this.x * this.x + this.y * this.y));
                double roll = Math.Atan2(2.0 * (this.w * this.z + this.x * this.y), 1.0 - 2.0 * (this.x * this.x + this.z * this.z));
                return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
            }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(Radians(y), Radians(x), Radians(z)));
        }

        internal static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            return new Quaternion(Numerics.Quaternion.CreateFromAxisAngle(Numerics.Vector3.Normalize(new Numerics.Vector3(axis.x, axis.y, axis.z)), Radians(angle)));
        }

        internal static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(Numerics.Quaternion.Inverse(q.ToNumerics()));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.ToNumerics() * b.ToNumerics());
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Numerics.Vector3 turned = Numerics.Vector3.Transform(new Numerics.Vector3(v.x, v.y, v.z), q.ToNumerics());
            return new Vector3(turned.X, turned.Y, turned.Z);
        }

        private Numerics.Quaternion ToNumerics()
        {
            return new Numerics.Quaternion(this.x, this.y, this.z, this.w);
        }

        private static float Radians(float degrees)
        {
            return (float)(degrees * Math.PI / 180.0);
        }

        private static float Degrees(double radians)
        {
            double degrees = radians * 180.0 / Math.PI % 360.0;
            return (float)(degrees < 0.0 ? degrees + 360.0 : degrees);
        }
    }
}
