// Stand-in for Unity's UnityEngine.Object (not the engine): names, destroying, finding and instantiating objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name { get; set; }
        internal bool destroyed;

        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || Dead(a) && Dead(b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        /// <summary>
        /// Destroy casts its argument to GameObject here, so passing a component throws
        /// InvalidCastException, while Unity removes just that component.
        /// </summary>
        public static void Destroy(Object obj) { Host.destroying.Add((GameObject)obj); }
        /// <summary>
        /// This stub also casts to GameObject, so a component argument throws, while Unity accepts
        /// a component and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

        public static T FindObjectOfType<T>() where T : Object { return All(typeof(T)).Cast<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return All(typeof(T)).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type) { return All(type).ToArray(); }
        static IEnumerable<Object> All(Type type) {
            return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType);
        }

        public static Object Instantiate(Object original) {
            var t = ((GameObject)original).transform;
            return Instantiate(original, t.position, t.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(((GameObject)original).transform, map);
            foreach (var pair in map)
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, map);
            copy.position = position;
            copy.rotation = rotation;
            copy.gameObject.name = original.name + "(Clone)";
            Host.WakeAll(copy.gameObject);
            return copy.gameObject;
        }

        static Transform Copy(Transform source, Dictionary<Object, Object> map) {
            var go = new GameObject(source.gameObject.name) { active = source.gameObject.active, layer = source.gameObject.layer };
            map[source.gameObject] = go;
            map[source] = go.transform;
            foreach (var c in source.gameObject.components.Skip(1))
                map[c] = go.Attach(c.GetType());
            foreach (Transform child in source)
                Copy(child, map).parent = go.transform;
            return go.transform;
        }

        static void CopyFields(object from, object to, Dictionary<Object, Object> map) {
            for (var t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic && !f.IsInitOnly || f.IsDefined(typeof(SerializeField), false))
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map) {
            if (value is Object obj)
                return map.TryGetValue(obj, out var copy) ? copy : obj;
            if (value is Array array) {
                var items = (Array)array.Clone();
                for (var i = 0; i < items.Length; i++)
                    items.SetValue(CopyValue(array.GetValue(i), map), i);
                return items;
            }
            if (value is IList list) {
                var items = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                    items.Add(CopyValue(item, map));
                return items;
            }
            if (value == null || value is string || value is Delegate || value.GetType().IsValueType || !value.GetType().IsDefined(typeof(SerializableAttribute), false))
                return value;
            var clone = Activator.CreateInstance(value.GetType(), true);
            CopyFields(value, clone, map);
            return clone;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute {
        internal readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
