// Stand-in for Unity's Component, Behaviour, MonoBehaviour, Transform and coroutines (not the engine).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component {
        [SerializeField] bool on = true;
        internal bool awoken, started;

        public bool enabled {
            get { return on; }
            set {
                if (on == value)
                    return;
                on = value;
                if (awoken && gameObject.activeInHierarchy)
                    Host.Send(this, value ? "OnEnable" : "OnDisable", null);
            }
        }
    }

    public class MonoBehaviour : Behaviour {
        public Coroutine StartCoroutine(IEnumerator routine) { return new Coroutine(this, routine); }
    }

    public class Transform : Component, IEnumerable {
        [SerializeField] Vector3 local, scale = Vector3.one;
        [SerializeField] Quaternion turn;
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return local; } set { local = value; } }
        public Vector3 localScale { get { return scale; } set { scale = value; } }
        public Quaternion localRotation { get { return turn; } set { turn = value; } }
        /// <summary>
        /// Returns the local rotation, whereas Unity's rotation is the world rotation including the
        /// parents'.
        /// </summary>
        public Quaternion rotation { get { return turn; } set { turn = value; } }
        public Vector3 lossyScale { get { return up == null ? scale : Vector3.Scale(up.lossyScale, scale); } }

        public Vector3 position {
            // World position adds the parent's position and scaled local offset but no rotation,
            // unlike Unity.
            get { return up == null ? local : up.position + Vector3.Scale(up.lossyScale, local); }
            set {
                var s = up == null ? Vector3.one : up.lossyScale;
                var d = up == null ? value : value - up.position;
                local = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        public Transform parent {
            get { return up; }
            set {
                var p = position;
                if (up != null)
                    up.children.Remove(this);
                up = value;
                if (value != null)
                    value.children.Add(this);
                position = p;
            }
        }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        object wait;
        float until;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) {
            this.owner = owner;
            this.routine = routine;
            Host.coroutines.Add(this);
            Next();
        }

        void Next() {
            done = !routine.MoveNext();
            wait = done ? null : routine.Current;
            if (wait is WaitForSeconds w)
                until = Time.time + w.seconds;
        }

        internal void Step() {
            if (done)
                return;
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
                done = true;
            else if (!(wait is WaitForSeconds && Time.time < until || wait is Coroutine c && !c.done))
                Next();
        }
    }
}
