// A plain stand-in for the Unity engine (not Unity itself): the frame loop, coroutines, destroys and scene
// loading, time, input, randomness and logging, as shared/ENGINE.md describes them. Engine is the part
// that play/ and the tests drive: it holds the scene builders, loads a scene and runs one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static Action<string> output = Console.WriteLine;
        public static bool quit;
        internal static double time;
        internal static string sceneName, nextScene;
        internal static string[] held = { }, last = { };
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(GameObject obj, double due)> doomed = new List<(GameObject, double)>();
        internal static HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        static List<(MonoBehaviour owner, IEnumerator body, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static bool loading;

        // The objects in the scene: not destroyed, not a prefab nor part of one.
        public static IEnumerable<GameObject> Live => objects.Where(g => !g.destroyed && !g.root.prefab);
        internal static IEnumerable<GameObject> Active => Live.Where(g => g.activeInHierarchy);

        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        public static void Load(string name)
        {
            foreach (var g in objects) g.destroyed = true;
            objects.Clear(); routines.Clear(); doomed.Clear(); ignored.Clear(); touching.Clear();
            sceneName = name;
            loading = true;
            scenes[name]();
            loading = false;
            Trace($"scene {name} loaded");
        }

        // One frame, with these keys held.
        public static void Frame(params string[] keys)
        {
            held = keys;
            var all = Live.ToList();
            // Awake and OnEnable come at the start of the first frame that finds the script,
            // unlike Unity, which calls them when the scene loads or the object is instantiated.
            foreach (var b in Scripts(all).Where(b => !b.awake))
            {
                b.awake = true;
                Send(b, "Awake");
                if (b.enabled) Send(b, "OnEnable");
            }
            foreach (var b in Scripts(all).Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in Scripts(all).Where(b => b.enabled && b.started)) Send(b, "FixedUpdate");
            Physics(all);
            foreach (var b in Scripts(all).Where(b => b.enabled && b.started)) Send(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (time >= r.due - 1e-6 && routines.Remove(r)) Run(r.owner, r.body);
            }
            foreach (var d in doomed.Where(d => time >= d.due - 1e-6).ToList())
            {
                doomed.Remove(d);
                if (d.obj) Kill(d.obj, true);
            }
            objects.RemoveAll(g => g.destroyed);
            if (nextScene != null)
            {
                var name = nextScene;
                nextScene = null;
                Load(name);
            }
            time += Time.deltaTime;
            last = held;
        }

        internal static void Stop(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

        static IEnumerable<MonoBehaviour> Scripts(List<GameObject> all) =>
            all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());

        static void Physics(List<GameObject> all)
        {
            var live = all.Where(g => g.activeInHierarchy).ToList();
            // Bodies move by velocity and drag alone, with no gravity, unlike Unity, where a
            // Rigidbody2D falls under gravity scale 1 by default.
            foreach (var rb in live.SelectMany(g => g.components.OfType<Rigidbody2D>()))
            {
                rb.transform.position += (Vector3)(rb.velocity * Time.deltaTime);
                rb.velocity = rb.velocity * (1 / (1 + rb.drag * Time.deltaTime));
            }
            var colliders = live.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (ignored.Contains((a, b)) || ignored.Contains((b, a)) || !a.Meets(b.transform.position, b.radius)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // Only enter messages are sent, and neither side needs a Rigidbody2D; Unity
                    // also sends stay and exit messages and needs a Rigidbody2D on one of the
                    // pair.
                    if (a.isTrigger || b.isTrigger)
                    {
                        Tell(a.gameObject, "OnTriggerEnter2D", b);
                        Tell(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Tell(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Tell(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            touching = now;
        }

        // As in Unity, these messages reach disabled behaviours too.
        static void Tell(GameObject g, string message, object arg)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Send(b, message, arg);
        }

        internal static void Send(Behaviour b, string message, object arg = null)
        {
            var m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Error(e.InnerException, $"{b.GetType().Name}.{message}"); }
        }

        // Runs a coroutine up to its next yield and keeps it until that yield is due.
        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            try
            {
                if (!body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Error(e, $"{owner.GetType().Name} coroutine");
                return;
            }
            var wait = body.Current is WaitForSeconds w ? w.seconds : 0;
            routines.Add((owner, body, time + Math.Max(wait, Time.deltaTime)));
        }

        static void Kill(GameObject g, bool traced)
        {
            if (traced) Trace($"{g} destroyed");
            g.destroyed = true;
            foreach (var child in g.transform.children.ToList()) Kill(child.gameObject, false);
            g.transform.SetParent(null, false);
        }

        static void Error(Exception e, string where) => Print($"{e.GetType().Name}: {e.Message} ({where})");

        internal static void Print(string line) => output($"{time.ToString("0.00", CultureInfo.InvariantCulture)} {line}");

        // The trace of what a player would see; the scene's own building is not traced.
        internal static void Trace(string line)
        {
            if (!loading) Print(line);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s, unlike Unity, where it is the length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public enum KeyCode { LeftShift }

    public static class Input
    {
        static bool Held(string key) => Engine.held.Contains(key);
        static bool Down(string key) => Held(key) && !Engine.last.Contains(key);
        static float Axis(string plus, string plus2, string minus, string minus2) =>
            (Held(plus) || Held(plus2) ? 1 : 0) - (Held(minus) || Held(minus2) ? 1 : 0);

        public static float GetAxisRaw(string axisName) =>
            axisName == "Horizontal" ? Axis("d", "right", "a", "left") : Axis("w", "up", "s", "down");
        /// <summary>
        /// The same as GetAxisRaw, unlike Unity, where GetAxis eases toward the raw value over
        /// several frames.
        /// </summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);
        public static bool GetKey(KeyCode key) => Held(key.ToString().ToLowerInvariant());
        public static bool GetKeyDown(string name) => Down(name);
        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && Down("space");
        public static bool GetMouseButtonDown(int button) => Down("mouse" + button);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive > minInclusive ? random.Next(minInclusive, maxExclusive) : minInclusive;
        /// <summary>
        /// NextDouble stays below 1, so maxInclusive itself never comes back, unlike Unity, whose
        /// float Range can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print($"{message}");
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
            Engine.Trace("quit");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
    }
}
