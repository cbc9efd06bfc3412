// Stand-in for Unity's GameObject (not the engine): components, activity, hierarchy search and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept, prefab;
        public int layer;

        public GameObject(string name = "New Game Object") {
            this.name = name;
            Attach(typeof(Transform));
            Host.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy {
            get { return active && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Matches whole names only, whereas Unity's Find also accepts a slash-separated path.
        /// </summary>
        public static GameObject Find(string name) {
            return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type) {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null)
                    AddComponent(required.type);
            var c = Attach(type);
            if (c is Behaviour b && activeInHierarchy && !Host.loading)
                Host.Wake(b);
            return c;
        }

        internal Component Attach(Type type) {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return InChildren(includeInactive).OfType<T>().ToArray(); }

        public T GetComponentInParent<T>() {
            for (var t = transform; t != null; t = t.parent)
                foreach (var c in t.gameObject.components.OfType<T>())
                    return c;
            return default(T);
        }

        internal IEnumerable<Component> InChildren(bool includeInactive) {
            return Hierarchy().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components);
        }

        internal IEnumerable<GameObject> Hierarchy() {
            return transform.children.ToList().SelectMany(c => c.gameObject.Hierarchy()).Prepend(this);
        }

        public void SetActive(bool value) {
            if (active == value)
                return;
            var all = Hierarchy().ToList();
            var was = all.Select(g => g.activeInHierarchy).ToList();
            active = value;
            for (var i = 0; i < all.Count && !Host.loading; i++)
                if (was[i] != all[i].activeInHierarchy)
                    Host.Activate(all[i], !was[i], false);
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
            var received = false;
            foreach (var c in components.ToList())
                received |= Host.Send(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
