// Stand-in for Unity's built-in components and assets (not the engine): drawing, camera, 2D physics and sound, plain.
namespace UnityEngine {
    public class Sprite : Object {
        public Rect rect;
    }

    public class AudioClip : Object {
        public float length;
    }

    public class Renderer : Component {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        internal bool visible;

        public Bounds bounds {
            get {
                var sprite = this is SpriteRenderer r ? r.sprite : null;
                var scale = transform.lossyScale;
                // Assumes 100 pixels per unit, whereas Unity uses each sprite's pixelsPerUnit.
                var size = sprite == null ? Vector3.zero : new Vector3(sprite.rect.width * Mathf.Abs(scale.x), sprite.rect.height * Mathf.Abs(scale.y), 0) * 0.01f;
                return new Bounds(transform.position, size);
            }
        }
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Camera : Behaviour {
        public float orthographicSize = 5;
        public float aspect { get { return Host.width / Host.height; } }
        /// <summary>
        /// Gives any camera found, whereas Unity's Camera.main needs an enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
    }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public float angularVelocity;
        public bool isKinematic;

        public Vector2 position {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }
    }

    public class Collider2D : Behaviour {
        public Vector2 size = Vector2.one;

        public Bounds bounds {
            get {
                var s = transform.lossyScale;
                return new Bounds((Vector2)transform.position, new Vector3(size.x * Mathf.Abs(s.x), size.y * Mathf.Abs(s.y), 0));
            }
        }

        public bool OverlapPoint(Vector2 point) {
            return Host.Overlap(bounds, new Bounds(point, Vector3.zero));
        }
    }

    public class Collider : Component {
        public bool enabled = true;
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool loop;
        bool playing;
        float from;

        public bool isPlaying { get { return playing && clip != null && (loop || Time.time < from + clip.length); } }
        public void Play() { playing = true; from = Time.time; }
        public void Stop() { playing = false; }
        /// <summary>
        /// Empty body, so no sound plays, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }
}
