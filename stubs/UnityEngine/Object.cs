// Stand-in for the Unity engine: Object, the base of every engine object.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal bool _destroyed;

        /// <summary>
        /// A destroyed object equals null, as in Unity.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            // Two different destroyed objects compare equal here, since both count as null; Unity
            // compares two objects that are not null references by identity, so two different
            // destroyed ones are unequal.
            bool aGone = ReferenceEquals(a, null) || a._destroyed;
            bool bGone = ReferenceEquals(b, null) || b._destroyed;

            if (aGone || bGone)
                return aGone && bGone;

            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public override bool Equals(object other)
        {
            return other is Object obj && this == obj;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
                Host.PendingDestroy.Add(obj);
        }

        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            return Instantiate(original, source.transform.position, source.transform.rotation);
        }

        /// <summary>
        /// Copies a GameObject with its children and components as a root object and wakes the
        /// copy at once; fields that point inside the original point at the copies.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy((GameObject)original, null, copies);

            foreach (Object obj in copies.Values)
            {
                if (!(obj is Component) || obj is Transform)
                    continue;

                for (System.Type type = obj.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object value = field.GetValue(obj) as Object;
                        if (!ReferenceEquals(value, null) && copies.TryGetValue(value, out Object replacement))
                            field.SetValue(obj, replacement);
                    }
                }
            }

            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Host.Wake(copy);

            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            // Each copy keeps its source's name unchanged, whereas Unity adds "(Clone)" to the
            // name of the root copy.
            var copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy._activeSelf = source.activeSelf;
            copies[source] = copy;
            copies[source.transform] = copy.transform;

            if (parent != null)
                copy.transform.SetParent(parent);

            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;

            foreach (Component component in source._components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.Reset();
                copy.Attach(clone);
                copies[component] = clone;
            }

            foreach (Transform child in source.transform._children)
                Copy(child.gameObject, copy.transform, copies);

            return copy;
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Only components on objects that are active in the hierarchy are found.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Host.Components.OfType<T>().Where(c => c.gameObject.activeInHierarchy).ToArray();
        }

        /// <summary>
        /// Marks the root of the target's hierarchy even when the target is a child, while Unity
        /// keeps only root objects; a component passed in fails the cast, whereas Unity applies it
        /// to the component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).transform.Root().gameObject._kept = true;
        }
    }
}
