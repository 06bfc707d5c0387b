// Stand-in for the Unity engine: UnityEvent and UnityAction.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        UnityAction _listeners;

        public void AddListener(UnityAction call)
        {
            _listeners += call;
        }

        public void Invoke()
        {
            if (_listeners != null)
                _listeners();
        }
    }

    public class UnityEvent<T0>
    {
        UnityAction<T0> _listeners;

        public void AddListener(UnityAction<T0> call)
        {
            _listeners += call;
        }

        public void Invoke(T0 arg0)
        {
            if (_listeners != null)
                _listeners(arg0);
        }
    }
}
