// Stand-in for Unity's MonoBehaviour and coroutines. Scripts get Awake, Start, Update,
// LateUpdate, OnGUI and messages from the frame loop in Host.cs; coroutines run at once up to
// their first yield and resume after Update.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    /// <summary>Waits in scaled game time, so it never ends while Time.timeScale is 0.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal double resumeAt;
        internal Coroutine waitingOn;
        internal int yieldedFrame;

        internal bool Ready
        {
            get
            {
                if (yieldedFrame >= Time.frameCount) return false;
                if (waitingOn != null) return waitingOn.done;
                return Time.m_Time + 1e-6 >= resumeAt;
            }
        }

        /// <summary>Runs the routine up to its next yield.</summary>
        internal void Advance()
        {
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { World.Report(e); more = false; }
            if (!more || done) { done = true; return; }
            object cur = routine.Current;
            waitingOn = cur as Coroutine;
            resumeAt = cur is WaitForSeconds w ? Time.m_Time + w.seconds : 0;
            yieldedFrame = Time.frameCount;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;
        [NonSerialized] internal readonly List<Coroutine> routines = new List<Coroutine>();

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Run(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator routine = World.Call(this, methodName, value) as IEnumerator;
            if (routine == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Run(routine, methodName);
        }

        Coroutine Run(IEnumerator routine, string methodName)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = this, routine = routine, methodName = methodName, yieldedFrame = -1 };
            routines.Add(c);
            World.coroutines.Add(c);
            c.Advance();
            return c;
        }

        /// <summary>Stops the coroutines that were started by this method name.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in routines)
                if (c.methodName == methodName) c.done = true;
        }
        public void StopAllCoroutines()
        {
            foreach (Coroutine c in routines) c.done = true;
            routines.Clear();
        }
    }
}
