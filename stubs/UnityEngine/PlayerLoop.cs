// Stands in for Unity's API: the engine's frame loop and Time. Unity is not rebuilt; one call of
// Frame() advances one frame of a fixed length, so every run is repeatable. The host (the example,
// the tests) drives the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>
        /// Every frame advances unscaled time by exactly this amount, however long it really takes;
        /// Unity's frame lengths vary with real time.
        /// </summary>
        public const float FrameLength = 1f / 30;

        internal sealed class Timed
        {
            internal Object target;
            internal string method;
            internal double due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Timed> invokes = new List<Timed>();
        internal static readonly List<Timed> destroys = new List<Timed>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        // While a scene is built, Awake and OnEnable wait until all its objects and fields are set.
        static bool loading;

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameLength); i > 0; i--)
                Frame();
        }

        public static void Frame()
        {
            // Only Start, Update, coroutines, Invoke calls, trigger entries and deferred destroys
            // run in a frame. Unlike Unity, no FixedUpdate, LateUpdate, OnTriggerStay or
            // OnTriggerExit is ever sent, and trigger entries come after the Updates rather than
            // in a physics step before them.
            Time.Advance();
            Behaviour[] live = Object.FindObjectsOfType<Behaviour>();
            foreach (Behaviour b in live)
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (Behaviour b in live)
                if (b.started && b.isActiveAndEnabled)
                    Send(b, "Update");
            foreach (Coroutine c in routines.ToArray())
                if (!c.stopped && c.ready())
                    Step(c);
            foreach (Timed i in invokes.ToArray())
                if (i.due <= Time.now && invokes.Remove(i) && i.target)
                    Send((Behaviour)i.target, i.method);
            Contacts();
            // A pending destroy is cast to GameObject here; Unity's Destroy also accepts a single
            // component and removes just that component.
            foreach (Timed d in destroys.ToArray())
                if (d.due <= Time.now && destroys.Remove(d))
                    Unload((GameObject)d.target);
            SceneManager.LoadPending();
        }

        internal static void Send(Behaviour b, string message, params object[] args)
        {
            if (!messages.TryGetValue((b.GetType(), message), out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != typeof(Behaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                messages[(b.GetType(), message)] = m;
            }
            try
            {
                m?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                // An exception thrown by a message leaves Frame at once with its original stack
                // trace; Unity logs such an exception and carries on with the rest of the frame.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        // Sends Awake when the object is first active, then OnEnable or OnDisable as the behaviour
        // comes on or goes off; a deactivated object's coroutines stop.
        internal static void Refresh(Behaviour b)
        {
            if (loading || b.destroyed)
                return;
            if (b.gameObject.activeInHierarchy && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (!b.gameObject.activeInHierarchy)
                Stop(c => ReferenceEquals(c.owner, b));
            bool on = b.isActiveAndEnabled;
            if (on != b.onEnabled)
            {
                b.onEnabled = on;
                Send(b, on ? "OnEnable" : "OnDisable");
            }
        }

        internal static void Refresh(GameObject o)
        {
            foreach (Behaviour b in o.components.OfType<Behaviour>().ToArray())
                Refresh(b);
            foreach (Transform child in o.transform.children.ToArray())
                Refresh(child.gameObject);
        }

        internal static void Build(Action build)
        {
            loading = true;
            try
            {
                build();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject o in objects.ToArray())
                foreach (Behaviour b in o.components.OfType<Behaviour>().ToArray())
                    Refresh(b);
        }

        static IEnumerable<GameObject> Hierarchy(GameObject o) => o.transform.children.SelectMany(c => Hierarchy(c.gameObject)).Prepend(o);

        internal static void Unload(GameObject o)
        {
            if (!o)
                return;
            GameObject[] all = Hierarchy(o).ToArray();
            foreach (Behaviour b in all.SelectMany(x => x.components.OfType<Behaviour>()).ToArray())
            {
                if (b.onEnabled)
                {
                    b.onEnabled = false;
                    Send(b, "OnDisable");
                }
                if (b.awoken)
                    Send(b, "OnDestroy");
            }
            foreach (GameObject x in all)
            {
                x.destroyed = true;
                x.components.ForEach(c => c.destroyed = true);
            }
            objects.RemoveAll(x => x.destroyed);
            o.transform.parent?.children.Remove(o.transform);
            Stop(c => c.owner.destroyed);
            invokes.RemoveAll(i => i.target.destroyed);
        }

        internal static void UnloadAll()
        {
            foreach (GameObject o in objects.Where(o => o.transform.parent is null).ToArray())
                Unload(o);
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            contacts.Clear();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
                return null;
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        internal static void Stop(Predicate<Coroutine> match)
        {
            foreach (Coroutine c in routines.FindAll(match))
                c.stopped = true;
            routines.RemoveAll(match);
        }

        // Runs the coroutine to its next yield and sets what it waits for.
        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                Stop(x => x == c);
                return;
            }
            double now = Time.now, real = Time.unscaledNow;
            int frame = Time.frameCount;
            // Any other yielded value, including a nested IEnumerator or Coroutine, waits exactly
            // one frame; Unity instead waits until the nested routine has finished.
            c.ready = c.routine.Current switch
            {
                WaitForSeconds w => () => Time.now >= now + w.seconds - 1e-6,
                WaitForSecondsRealtime w => () => Time.unscaledNow >= real + w.seconds - 1e-6,
                WaitUntil w => w.predicate,
                _ => () => Time.frameCount > frame,
            };
        }

        // Two colliders that have just come to overlap, one of them a trigger, tell both sides.
        static void Contacts()
        {
            Collider[] all = Object.FindObjectsOfType<Collider>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    // No Rigidbody is needed for a trigger contact here; Unity sends trigger
                    // messages only when one of the two objects has a Rigidbody.
                    if ((a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius
                        && now.Add((a, b)) && !contacts.Contains((a, b)))
                    {
                        Enter(a, b);
                        Enter(b, a);
                    }
                }
            contacts = now;
        }

        static void Enter(Collider to, Collider other)
        {
            foreach (Behaviour x in to.gameObject.components.OfType<Behaviour>().ToArray())
                if (x)
                    Send(x, "OnTriggerEnter", other);
        }

        // Copies the object with its children and components; references into the copied
        // hierarchy point at the copies.
        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            bool wasLoading = loading;
            loading = true;
            GameObject clone = Copy(original, null, map);
            loading = wasLoading;
            foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(c);
                        if (value is Object && map.TryGetValue(value, out object copy))
                            f.SetValue(c, copy);
                        else if (value is Object[] array)
                        {
                            Array copies = (Array)array.Clone();
                            for (int i = 0; i < array.Length; i++)
                                if (!(array[i] is null) && map.TryGetValue(array[i], out copy))
                                    copies.SetValue(copy, i);
                            f.SetValue(c, copies);
                        }
                    }
            clone.name += "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Refresh(clone);
            return clone;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            GameObject o = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
            map[original] = o;
            map[original.transform] = o.transform;
            o.transform.SetParent(parent);
            o.transform.localPosition = original.transform.localPosition;
            o.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component copy = c.Copy();
                map[c] = copy;
                o.components.Add(copy);
            }
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject, o.transform, map);
            return o;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        internal static double now, unscaledNow;

        public static float deltaTime { get; private set; }
        public static float time => (float)now;
        internal static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            deltaTime = PlayerLoop.FrameLength * timeScale;
            now += deltaTime;
            unscaledNow += PlayerLoop.FrameLength;
        }
    }
}
