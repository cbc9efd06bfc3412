// Stand-in for the Unity player's side (not the engine): the host registers scenes and prefabs, sets the screen, loads the first scene and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
    public static class Host {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        internal static bool loading;
        internal static int level = -1, pending = -1;
        internal static float width = 600, height = 1000;

        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
        public static void SetScreen(int screenWidth, int screenHeight) { width = screenWidth; height = screenHeight; }

        public static GameObject Prefab(GameObject go) {
            foreach (var g in go.Hierarchy())
                objects.Remove(g);
            go.prefab = true;
            return go;
        }

        public static void AddPrefab(string path, GameObject go) { Resources.assets[path] = Prefab(go); }

        public static void Play() {
            foreach (var go in objects.Where(g => g.transform.parent == null).ToList())
                DestroyNow(go);
            coroutines.Clear();
            contacts.Clear();
            Time.time = 0;
            Load(0);
        }

        public static void Frame() {
            // Time moves forward by a fixed 1/30 s each frame in this stub, while Unity measures
            // real elapsed time.
            Time.time += Time.deltaTime;
            for (List<Behaviour> fresh; (fresh = Live().Where(b => !b.started).ToList()).Count > 0;)
                foreach (var b in fresh.Where(b => !b.started && Alive(b))) {
                    b.started = true;
                    Send(b, "Start", null);
                }
            // Physics runs once a frame and only moves non-kinematic bodies by velocity, with no
            // gravity, forces or collision response. Any overlapping pair with a rigidbody gets
            // OnTrigger messages even when neither collider is a trigger, whereas Unity runs fixed
            // steps and sends trigger messages only for trigger colliders.
            Physics();
            foreach (var b in Live().Where(b => b.started).ToList())
                if (Alive(b))
                    Send(b, "Update", null);
            foreach (var c in coroutines.ToList())
                c.Step();
            coroutines.RemoveAll(c => c.done);
            while (destroying.Count > 0) {
                DestroyNow(destroying[0]);
                destroying.RemoveAt(0);
            }
            Visibility();
            if (pending >= 0)
                Load(pending);
        }

        static IEnumerable<Behaviour> Live() {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.enabled);
        }

        static bool Alive(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        static void Load(int index) {
            pending = -1;
            foreach (var go in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
                DestroyNow(go);
            level = index;
            loading = true;
            scenes[index].Value();
            loading = false;
            foreach (var go in objects.ToList())
                if (go.activeInHierarchy)
                    Activate(go, true, true);
            foreach (var go in objects.Where(g => g.activeInHierarchy).ToList())
                go.SendMessage("OnLevelWasLoaded", index, SendMessageOptions.DontRequireReceiver);
        }

        static void DestroyNow(GameObject go) {
            if (go.destroyed)
                return;
            var all = go.Hierarchy().ToList();
            foreach (var g in all.Where(g => g.activeInHierarchy).ToList())
                Activate(g, false, false);
            foreach (var g in all) {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                objects.Remove(g);
            }
            go.transform.parent = null;
        }

        internal static void WakeAll(GameObject root) {
            foreach (var go in root.Hierarchy().ToList())
                if (go.activeInHierarchy)
                    Activate(go, true, true);
        }

        internal static void Activate(GameObject go, bool on, bool fresh) {
            foreach (var b in go.components.OfType<Behaviour>().ToList())
                if (!b.awoken) {
                    if (on)
                        Wake(b);
                } else if (!fresh && b.enabled)
                    Send(b, on ? "OnEnable" : "OnDisable", null);
        }

        internal static void Wake(Behaviour b) {
            b.awoken = true;
            Send(b, "Awake", null);
            if (b.enabled)
                Send(b, "OnEnable", null);
        }

        internal static bool Send(Component c, string name, object arg) {
            var key = (c.GetType(), name);
            if (!methods.TryGetValue(key, out var m)) {
                for (var t = c.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length < 2);
                methods[key] = m;
            }
            if (m == null || c.destroyed)
                return false;
            try {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            } catch (TargetInvocationException e) {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        static void Physics() {
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
                if (!body.isKinematic)
                    body.position += body.velocity * Time.deltaTime;
            var colliders = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (var i = 0; i < colliders.Count; i++)
                for (var j = i + 1; j < colliders.Count; j++)
                    if ((colliders[i].rigidbody2D != null || colliders[j].rigidbody2D != null) && Overlap(colliders[i].bounds, colliders[j].bounds))
                        now.Add((colliders[i], colliders[j]));
            foreach (var pair in now)
                Trigger(pair, contacts.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var pair in contacts.Where(p => !now.Contains(p) && !p.Item1.destroyed && !p.Item2.destroyed).ToList())
                Trigger(pair, "OnTriggerExit2D");
            contacts = now;
        }

        static void Trigger((Collider2D, Collider2D) pair, string message) {
            pair.Item1.gameObject.SendMessage(message, pair.Item2, SendMessageOptions.DontRequireReceiver);
            pair.Item2.gameObject.SendMessage(message, pair.Item1, SendMessageOptions.DontRequireReceiver);
        }

        internal static bool Overlap(Bounds a, Bounds b) {
            return a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y;
        }

        /// <summary>
        /// This stub sends only OnBecameInvisible, checked against the main orthographic camera,
        /// and never sends OnBecameVisible, which Unity does send.
        /// </summary>
        static void Visibility() {
            var cam = Camera.main;
            if (cam == null)
                return;
            var view = new Bounds(cam.transform.position, new Vector3(2 * cam.orthographicSize * cam.aspect, 2 * cam.orthographicSize, 0));
            foreach (var r in Object.FindObjectsOfType<Renderer>()) {
                var seen = r.enabled && Overlap(r.bounds, view);
                if (r.visible && !seen)
                    r.gameObject.SendMessage("OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
                r.visible = seen;
            }
        }
    }
}
