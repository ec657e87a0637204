// Stand-in for UnityEngine.MonoBehaviour: the engine finds Awake, OnEnable, Start, Update and
// OnDisable by name, of any access, and runs Invoke and coroutines on scaled time (see Host.Step).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool enableCalled;
        internal bool started;
        internal List<(string methodName, float due, int frame)> invokes = new List<(string, float, int)>();
        internal List<(IEnumerator routine, float due, int frame)> coroutines = new List<(IEnumerator, float, int)>();

        public void Invoke(string methodName, float time)
        {
            this.invokes.Add((methodName, Time.time + time, Time.frameCount));
        }

        public void CancelInvoke(string methodName)
        {
            this.invokes.RemoveAll(invoke => invoke.methodName == methodName);
        }

        public void StartCoroutine(string methodName)
        {
            // A name with no such method passes null to Run and throws here; Unity logs an error
            // instead.
            this.StartCoroutine((IEnumerator)this.Run(this.Method(methodName), null));
        }

        /// <summary>
        /// Runs to the first yield at once, as Unity does.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Returns nothing, unlike Unity's Coroutine, so no code here can yield on another
            // coroutine.
            if (routine.MoveNext())
            {
                // Any yield but WaitForSeconds resumes next frame; Unity waits for a yielded
                // Coroutine to finish.
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                this.coroutines.Add((routine, Time.time + (wait == null ? 0f : wait.seconds), Time.frameCount));
            }
        }

        internal void RunInvokes()
        {
            foreach (var invoke in this.invokes.FindAll(invoke => invoke.due <= Time.time && invoke.frame < Time.frameCount))
            {
                if (this.invokes.Remove(invoke))
                {
                    this.Call(invoke.methodName, null);
                }
            }
        }

        internal void RunCoroutines()
        {
            foreach (var coroutine in this.coroutines.FindAll(coroutine => coroutine.due <= Time.time && coroutine.frame < Time.frameCount))
            {
                if (this.coroutines.Remove(coroutine))
                {
                    this.StartCoroutine(coroutine.routine);
                }
            }
        }

        internal bool Call(string methodName, object value)
        {
            MethodInfo method = this.Method(methodName);
            if (method != null)
            {
                this.Run(method, value);
            }
            return method != null;
        }

        internal MethodInfo Method(string methodName)
        {
            for (System.Type type = this.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    return method;
                }
            }
            return null;
        }

        /// <summary>
        /// An exception in a script is logged and the frame goes on, as in Unity.
        /// </summary>
        internal object Run(MethodInfo method, object value)
        {
            try
            {
                return method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        internal override Component Copy(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy(owner);
            copy.awoken = copy.enableCalled = copy.started = false;
            copy.invokes = new List<(string, float, int)>();
            copy.coroutines = new List<(IEnumerator, float, int)>();
            return copy;
        }
    }
}
