// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject { get { return _gameObject; } }

        public Transform transform { get { return _gameObject.transform; } }

        public string tag { get { return _gameObject.tag; } }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        /// <summary>
        /// This object first, then its active descendants.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null)
                return found;

            foreach (Transform child in transform._children)
            {
                if (child.gameObject.activeInHierarchy)
                {
                    found = child.GetComponentInChildren<T>();
                    if (found != null)
                        return found;
                }
            }

            return default(T);
        }

        /// <summary>
        /// This object first, then its ancestors.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            T found = GetComponent<T>();
            if (found == null && transform.parent != null)
                return transform.parent.GetComponentInParent<T>();

            return found;
        }

        /// <summary>
        /// Clears the engine's state on a fresh copy made by Instantiate.
        /// </summary>
        internal virtual void Reset()
        {
        }
    }

    public class Behaviour : Component
    {
        internal bool _awoken, _started;

        public bool enabled { get; set; } = true;

        internal override void Reset()
        {
            base.Reset();
            _awoken = _started = false;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the named method up to its first yield now, then one step a frame after the Updates.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Host.Invoke(this, methodName);
            if (routine != null && routine.MoveNext())
                Host.Coroutines.Add(new System.Tuple<MonoBehaviour, IEnumerator>(this, routine));
        }
    }
}
