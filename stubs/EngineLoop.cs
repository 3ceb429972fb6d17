// Stand-in for the Unity engine, not the real thing: MonoBehaviour and the engine's frame, with
// timers, coroutines, time, input, saved settings and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            EngineLoop.invokes.Add(new EngineLoop.Invoke { target = this, method = methodName, due = EngineLoop.now + time, rate = repeatRate });

        public void CancelInvoke(string methodName) =>
            EngineLoop.invokes.RemoveAll(i => i.target == this && i.method == methodName);

        /// <summary>Runs the coroutine to its first yield now, and on from there in later frames.</summary>
        public void StartCoroutine(string methodName)
        {
            var method = EngineLoop.Method(this, methodName);
            if (method != null && EngineLoop.Call(this, method, null) is IEnumerator body)
                EngineLoop.Step(new EngineLoop.Routine { owner = this, body = body });
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// The engine's frame. The host calls RunFrame once a frame; the scene's objects are listed in
    /// Objects, inactive ones too.
    /// </summary>
    public static class EngineLoop
    {
        internal sealed class Invoke
        {
            internal MonoBehaviour target;
            internal string method;
            internal double due;
            internal float rate;
        }

        internal sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal double resumeAt;
            internal int steppedInFrame;
        }

        // A timer due within this much of the frame's time runs in that frame, whatever the
        // rounding of the frame lengths.
        const double Slack = 1e-4;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static double now;
        static int frameCount;

        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>
        /// Runs one frame: Start once before a behaviour's first Update, Update on every enabled
        /// behaviour of an active object, then the timers and coroutine steps that are due, then the
        /// scene loads.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            frameCount++;
            now += deltaTime;
            Time.deltaTime = deltaTime;
            Time.time = (float)now;

            var behaviours = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToArray();
            foreach (var behaviour in behaviours)
            {
                if (!behaviour.started && Live(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (var behaviour in behaviours)
            {
                if (behaviour.started && Live(behaviour)) Call(behaviour, "Update");
            }

            foreach (var invoke in invokes.ToArray())
            {
                if (!invokes.Contains(invoke) || invoke.due > now + Slack) continue;
                invoke.due += invoke.rate;
                Call(invoke.target, invoke.method);
            }

            foreach (var routine in routines.ToArray())
            {
                if (!routine.owner || !routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
                else if (routine.steppedInFrame < frameCount && routine.resumeAt <= now + Slack) Step(routine);
            }

            foreach (var load in loads.ToArray()) load.Advance(deltaTime);
        }

        internal static IEnumerable<Component> ActiveComponents() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components);

        static bool Live(MonoBehaviour behaviour) => behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        internal static void Step(Routine routine)
        {
            routine.steppedInFrame = frameCount;
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.resumeAt = now + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            if (!routines.Contains(routine)) routines.Add(routine);
        }

        /// <summary>Destroys every object of the scene, with its timers and coroutines.</summary>
        internal static void Clear()
        {
            foreach (var gameObject in objects)
            {
                gameObject.destroyed = true;
                foreach (var component in gameObject.components) component.destroyed = true;
            }
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            loads.Clear();
        }

        internal static MethodInfo Method(object target, string name) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        static void Call(MonoBehaviour target, string methodName)
        {
            var method = Method(target, methodName);
            if (method != null) Call(target, method, null);
        }

        /// <summary>A script's exception is logged and the frame goes on, as in the engine.</summary>
        internal static object Call(object target, MethodInfo method, object[] arguments)
        {
            try
            {
                return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return null;
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        /// <summary>Stand-in only: the host sets an axis, as a joystick would.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }

    /// <summary>Kept in memory only.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => ints[key] = value;

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class AsyncOperation
    {
        // A load reaches 0.9 in two seconds of frames; the scene is then switched and it is done.
        const float ProgressPerSecond = 0.45f;

        readonly Action whenDone;

        internal AsyncOperation(Action whenDone) => this.whenDone = whenDone;

        public bool isDone { get; private set; }
        public float progress { get; private set; }

        internal void Advance(float deltaTime)
        {
            progress = Math.Min(0.9f, progress + ProgressPerSecond * deltaTime);
            if (progress < 0.9f) return;
            progress = 1;
            isDone = true;
            EngineLoop.loads.Remove(this);
            whenDone();
        }
    }
}
