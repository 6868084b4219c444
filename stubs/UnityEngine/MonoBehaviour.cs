// Stand-in for Unity's engine: MonoBehaviour (messages by reflection, Invoke, coroutines) and its yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal double waitUntil;
        internal int steppedFrame = -1;
        internal bool done;

        internal bool fReady()
        {
            if (waitFor is Coroutine) return ((Coroutine)waitFor).done;
            if (waitFor is AsyncOperation) return ((AsyncOperation)waitFor).isDone;
            return Player.time + 1e-6 >= waitUntil;
        }

        // Runs until the next yield; a yielded IEnumerator runs nested, as in Unity.
        internal void fStep()
        {
            steppedFrame = Player.frameCount;
            while (stack.Count > 0) {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); break; }
                if (!more) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
                waitFor = y;
                waitUntil = y is WaitForSeconds ? Player.time + ((WaitForSeconds)y).seconds : Player.time;
                return;
            }
            stack.Clear();
            done = true;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool registered, awoken, onEnabled, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();
        internal List<Invocation> invokes = new List<Invocation>();

        internal class Invocation { public string name; public double due; public float repeat; }

        internal void fResetState()
        {
            registered = awoken = onEnabled = started = false;
            coroutines = new List<Coroutine>();
            invokes = new List<Invocation>();
        }

        static Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        internal static MethodInfo fFind(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
            methods[key] = m;
            return m;
        }

        // Calls a message by name if this behaviour has it; an exception is logged and the caller goes on.
        internal bool fMessage(string name, object value)
        {
            MethodInfo m = fFind(GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new object[] { value != null ? value : ps[0].HasDefaultValue ? ps[0].DefaultValue : null };
            try {
                object r = m.Invoke(this, args);
                if (r is IEnumerator) StartCoroutine((IEnumerator)r);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return true;
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine();
            if (!go.activeInHierarchy) {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                c.done = true;
                return c;
            }
            c.stack.Push(routine);
            coroutines.Add(c);
            c.fStep();
            if (c.done) coroutines.Remove(c);
            return c;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; coroutines.Remove(routine); } }
        // Stops only coroutines started by name, as in Unity; the game starts none so.
        public void StopCoroutine(string methodName) { }
        public void StopAllCoroutines() { foreach (Coroutine c in coroutines.ToArray()) StopCoroutine(c); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Invocation i = new Invocation();
            i.name = methodName; i.due = Player.time + time; i.repeat = repeatRate;
            invokes.Add(i);
        }
        public void CancelInvoke() { invokes.Clear(); }
        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.name == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }
}
