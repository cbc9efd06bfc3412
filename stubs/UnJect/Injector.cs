// Stand-in for UnJect's field injection (outside code that no registry serves), written from its callers in src/.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnJect {
    [AttributeUsage(AttributeTargets.Field)]
    public class InjectByType : Attribute {
        public readonly bool Recursive, IncludeInactive;

        public InjectByType(bool recursive = true, bool includeInactive = true) {
            Recursive = recursive;
            IncludeInactive = includeInactive;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class InjectSharedByType : Attribute { }

    public class Injector : MonoBehaviour {
        void Start() {
            foreach (var c in gameObject.components.ToList())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        Inject(c, f);
            gameObject.SendMessage("OnInject", SendMessageOptions.DontRequireReceiver);
        }

        void Inject(Component c, FieldInfo f) {
            var type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            var local = f.GetCustomAttribute<InjectByType>();
            UnityEngine.Object[] found;
            if (local != null)
                found = (local.Recursive ? gameObject.InChildren(local.IncludeInactive) : gameObject.components).Where(type.IsInstanceOfType).ToArray();
            else if (f.IsDefined(typeof(InjectSharedByType)))
                found = FindObjectsOfType(type);
            else
                return;
            if (!f.FieldType.IsArray) {
                f.SetValue(c, found.FirstOrDefault());
                return;
            }
            var items = Array.CreateInstance(type, found.Length);
            Array.Copy(found, items, found.Length);
            f.SetValue(c, items);
        }
    }
}
