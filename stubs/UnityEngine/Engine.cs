// The host's side of the engine stand-in (not Unity API): runs frames, feeds input and resets the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static HashSet<(int, int)> contacts = new HashSet<(int, int)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static bool loadingAsset;
        internal static double now;
        internal static int frame;
        const double Epsilon = 1e-5;

        /// <summary>Exceptions thrown in code the engine called; each was printed and the frame went on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>The scene's root objects in creation order.</summary>
        public static IEnumerable<GameObject> Roots
        {
            get { return all.Where(g => g.transform.parentInternal is null).ToList(); }
        }

        /// <summary>One frame: Start where due, FixedUpdate, trigger contacts, Update, Invokes and coroutines, destroys.</summary>
        public static void Step(float deltaTime = 0.02f)
        {
            // FixedUpdate runs exactly once per Step, with fixedDeltaTime equal to the frame time.
            // Unity instead runs it zero or more times per frame on its own fixed step.
            Time.deltaTime = Time.fixedDeltaTime = deltaTime;
            now += deltaTime;
            frame++;
            keys = pressed;
            pressed = new HashSet<KeyCode>();
            RunStarts();
            foreach (var b in Running()) Message(b, "FixedUpdate");
            Contacts();
            // Step sends no LateUpdate, unlike Unity, which calls it after every Update.
            foreach (var b in Running()) Message(b, "Update");
            foreach (var i in invokes.Where(i => i.due <= now + Epsilon).ToList())
            {
                invokes.Remove(i);
                if (!i.owner) continue;
                var m = FindMethod(i.owner.GetType(), i.method);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else Call(i.owner, m);
            }
            foreach (var c in coroutines.ToList())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (frame >= c.resumeFrame && now + Epsilon >= c.resumeTime) Advance(c);
            }
            foreach (var d in destroys.Where(d => d.due <= now + Epsilon).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            keys.Clear();
        }

        /// <summary>Frames of 0.02 s for the given time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Step();
        }

        /// <summary>Input.GetKeyDown is true for the key in the next frame.</summary>
        public static void PressKey(KeyCode key) { pressed.Add(key); }

        public static void Click(GameObject go) { Pointer<IPointerClickHandler>(go, h => h.OnPointerClick(new PointerEventData())); }

        public static void PointerDown(GameObject go) { Pointer<IPointerDownHandler>(go, h => h.OnPointerDown(new PointerEventData())); }

        public static void PointerUp(GameObject go) { Pointer<IPointerUpHandler>(go, h => h.OnPointerUp(new PointerEventData())); }

        /// <summary>Destroys every object at once and clears the Resources cache and the time.</summary>
        public static void Reset()
        {
            foreach (var go in all.ToList()) MarkDestroyed(go);
            all.Clear();
            destroys.Clear();
            invokes.Clear();
            coroutines.Clear();
            contacts.Clear();
            keys.Clear();
            pressed.Clear();
            Exceptions.Clear();
            AndroidJavaClass.Calls.Clear();
            Resources.cache.Clear();
            now = 0;
            frame = 0;
            Time.deltaTime = Time.fixedDeltaTime = 0.02f;
        }

        /// <summary>
        /// The event goes only to the given object's own handlers. Unity's EventSystem picks the
        /// object by raycast and passes the event up to the nearest parent that handles it.
        /// </summary>
        static void Pointer<T>(GameObject go, Action<T> send)
        {
            if (!go || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray())
                if (c is T handler && (!(c is Behaviour b) || b.enabled)) Guard(() => send(handler));
        }

        internal static IEnumerable<GameObject> SceneOrder()
        {
            var list = new List<GameObject>();
            foreach (var root in Roots) Collect(root.transform, list);
            return list;
        }

        static void Collect(Transform t, List<GameObject> list)
        {
            list.Add(t.gameObject);
            foreach (var c in t.children.ToList()) Collect(c, list);
        }

        static List<MonoBehaviour> Running() { return Behaviours().Where(b => b.started).ToList(); }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return SceneOrder().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>());
        }

        static void Message(MonoBehaviour b, string name)
        {
            if (b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy) return;
            var m = FindMethod(b.GetType(), name);
            if (m != null) Call(b, m);
        }

        static void RunStarts()
        {
            while (true)
            {
                var due = Behaviours().Where(b => b.awoken && !b.started && b.enabled).ToList();
                if (due.Count == 0) return;
                foreach (var b in due)
                {
                    if (b.started) continue;
                    b.started = true;
                    Message(b, "Start");
                }
            }
        }

        internal static void RunAwake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            if (!(c is MonoBehaviour)) return;
            var m = FindMethod(c.GetType(), "Awake");
            if (m != null) Call(c, m);
        }

        /// <summary>Awake for every component in the tree that is active in the hierarchy and has not had it.</summary>
        internal static void AwakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray()) RunAwake(c);
            foreach (var child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        internal static void Advance(Coroutine c)
        {
            bool more = false;
            Guard(() => more = c.routine.MoveNext());
            if (!more)
            {
                coroutines.Remove(c);
                return;
            }
            c.resumeFrame = frame + 1;
            // Only WaitForSeconds is waited out here. Any other yield, such as a Coroutine or
            // WaitForEndOfFrame, resumes on the next frame, while Unity waits for a yielded
            // Coroutine to finish.
            c.resumeTime = c.routine.Current is WaitForSeconds w ? now + w.seconds : 0;
            if (!coroutines.Contains(c)) coroutines.Add(c);
        }

        static void Contacts()
        {
            var colliders = SceneOrder().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>())
                .Where(c => c.enabled).ToList();
            var current = new HashSet<(int, int)>();
            var enters = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Pairs of two non-trigger colliders are skipped, so Unity's OnCollision
                    // messages are never sent.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra is null && rb is null) || ReferenceEquals(ra, rb) || !a.Overlaps(b)) continue;
                    var key = a.id < b.id ? (a.id, b.id) : (b.id, a.id);
                    current.Add(key);
                    if (!contacts.Contains(key)) enters.Add((a, b));
                }
            contacts = current;
            foreach (var (a, b) in enters)
            {
                SendTrigger(a, b);
                SendTrigger(b, a);
            }
        }

        static void SendTrigger(Collider self, Collider other)
        {
            if (self.destroyed) return;
            foreach (var c in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                // Only OnTriggerEnter is sent; Unity also sends OnTriggerStay while colliders
                // overlap and OnTriggerExit when they part.
                var m = FindMethod(c.GetType(), "OnTriggerEnter");
                if (m != null) Call(c, m, other);
            }
        }

        /// <summary>
        /// Destroying sends neither OnDisable nor OnDestroy. Unity calls OnDestroy on each
        /// destroyed script that ran Awake, after OnDisable if the script was enabled.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                go.transform.parentInternal?.children.Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            all.Remove(go);
            foreach (var c in go.components) c.destroyed = true;
            foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        /// <summary>A method of that name on the type or its bases, public or not.</summary>
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            return methods[(type, name)] = found;
        }

        internal static void Call(object target, MethodInfo method, params object[] args)
        {
            if (method.GetParameters().Length == 0) args = new object[0];
            Guard(() => method.Invoke(target, args));
        }

        /// <summary>Runs engine-called code: an exception is printed and kept, as Unity logs it, and the frame goes on.</summary>
        internal static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Exceptions.Add(e);
                Console.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
            }
        }
    }
}
