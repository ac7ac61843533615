// Stand-in for Unity's player loop: runs the scripts' Awake, Start and Update, Invoke, coroutines
// and animation events in scaled time, logs a script's exception the way Unity's console does, and
// collects what the screen would show or play (triggers, sounds, links, achievements) for the start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        sealed class Timer
        {
            public double due;
            public long order;
            public MonoBehaviour target;      // an Invoke
            public GameObject animated;       // an animation event
            public string method;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<string> reports = new List<string>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static double now;
        static long order;

        public static bool QuitRequested { get; set; }

        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed);

        public static GameObject Find(string name) => Objects.FirstOrDefault(o => o.name == name);

        /// <summary>Destroys every object of the loaded scene, with its pending Invokes and coroutines.</summary>
        public static void Clear()
        {
            foreach (var o in objects)
            {
                o.destroyed = true;
                foreach (var c in o.components) c.destroyed = true;
            }
            objects.Clear();
            timers.Clear();
            coroutines.Clear();
        }

        /// <summary>Runs frames of frameLength seconds until seconds have passed.</summary>
        public static void Run(float seconds, float frameLength = 1f / 30f)
        {
            for (float done = 0; done < seconds - 1e-4f; done += frameLength)
                Frame(frameLength);
        }

        /// <summary>Holds the key down for the next frame only, then runs that frame.</summary>
        public static void PressKey(KeyCode key, float frameLength = 1f / 30f)
        {
            keysDown.Add(key);
            Frame(frameLength);
        }

        public static void Frame(float frameLength)
        {
            Time.deltaTime = frameLength * Time.timeScale;
            now += Time.deltaTime;
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in Behaviours().Where(b => b.started && !b.destroyed && b.gameObject.activeSelf))
                Call(b, "Update");
            foreach (var t in timers.Where(t => t.due <= now).OrderBy(t => t.due).ThenBy(t => t.order).ToList())
            {
                timers.Remove(t);
                if (t.target != null && !t.target.destroyed && !Call(t.target, t.method))
                    LogError($"Trying to Invoke method: {t.target.GetType().Name}.{t.method} couldn't be called.");
                else if (t.animated != null && t.animated.activeSelf) SendAnimationEvent(t.animated, t.method);
            }
            foreach (var c in coroutines.Where(c => c.resumeAt <= now).ToList())
                Step(c);
            keysDown.Clear();
        }

        /// <summary>A button press: calls that public method on the object's scripts; false if none has it.</summary>
        public static bool Click(GameObject target, string method)
        {
            var receivers = target.components.OfType<MonoBehaviour>()
                .Where(b => b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null) != null).ToList();
            foreach (var b in receivers) Call(b, method);
            return receivers.Count > 0;
        }

        /// <summary>Gives the object's scripts OnTriggerEnter2D from a collider on an object with that tag.</summary>
        public static bool Touch(GameObject target, string tag)
        {
            if (!target.activeSelf) return false;
            var other = new GameObject(tag) { tag = tag };
            var collider = other.AddComponent<Collider2D>();
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
                Call(b, "OnTriggerEnter2D", collider);
            objects.Remove(other);
            other.destroyed = true;
            return true;
        }

        /// <summary>Hands out, and forgets, what was reported since the last call.</summary>
        public static List<string> TakeReports()
        {
            var taken = new List<string>(reports);
            reports.Clear();
            return taken;
        }

        internal static void Report(string line) => reports.Add(line);

        internal static void Quit()
        {
            QuitRequested = true;
            Report("quit");
        }

        internal static bool KeyDown(KeyCode key) => keysDown.Contains(key);

        internal static void Schedule(MonoBehaviour target, string method, float delay) =>
            timers.Add(new Timer { due = now + delay, order = order++, target = target, method = method });

        internal static void ScheduleAnimationEvent(GameObject animated, string method, float delay) =>
            timers.Add(new Timer { due = now + delay, order = order++, animated = animated, method = method });

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = !c.owner.destroyed && c.routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(c);
                return;
            }
            // WaitForSeconds waits in scaled time; anything else resumes on the next frame.
            c.resumeAt = now + (c.routine.Current is WaitForSeconds w ? w.seconds : 1e-6);
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(o => !o.destroyed && o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void SendAnimationEvent(GameObject animated, string method)
        {
            bool received = false;
            foreach (var b in animated.components.OfType<MonoBehaviour>().ToList())
                received |= Call(b, method);
            if (!received) LogError($"AnimationEvent '{method}' on '{animated.name}' has no receiver.");
        }

        // Calls a script's method by name if it has one; an exception in it is logged and the frame goes on.
        internal static bool Call(Component c, string method, params object[] args)
        {
            var info = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null);
            if (info == null) return false;
            try
            {
                info.Invoke(c, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            return true;
        }

        static void LogException(Exception e) => LogError($"{e.GetType().Name}: {e.Message}\n{e.StackTrace}");

        internal static void LogError(string message) => Console.Error.WriteLine(message);
    }
}
