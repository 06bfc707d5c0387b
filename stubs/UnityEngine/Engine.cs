// Stand-in for the Unity engine: Time, Random, Input, Debug, Application and the attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static System.Random _random = new System.Random();

        public static void InitState(int seed)
        {
            _random = new System.Random(seed);
        }

        /// <summary>
        /// Between 0 and 1, both included.
        /// </summary>
        public static float value
        {
            get { return _random.Next(0, (1 << 24) + 1) / (float)(1 << 24); }
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }
    }

    public enum KeyCode
    {
        Escape,
        LeftShift
    }

    /// <summary>
    /// Buttons, keys and axes are held by name; an axis is a button too while it is not 0. A Down
    /// or Up holds only in the frame in which the held state changed.
    /// </summary>
    public static class Input
    {
        static HashSet<string> _next = new HashSet<string>(), _held = new HashSet<string>(), _previous = new HashSet<string>();

        static Dictionary<string, float> _nextAxes = new Dictionary<string, float>(), _axes = new Dictionary<string, float>();

        static Vector3 _nextMousePosition;

        public static Vector3 mousePosition { get; private set; }

        internal static void Set(IEnumerable<string> held, IDictionary<string, float> axes, Vector3 mouse)
        {
            _nextAxes = new Dictionary<string, float>(axes);
            _next = new HashSet<string>(held.Concat(axes.Where(a => a.Value != 0f).Select(a => a.Key)));
            _nextMousePosition = mouse;
        }

        internal static void NextFrame()
        {
            _previous = _held;
            _held = _next;
            _axes = _nextAxes;
            mousePosition = _nextMousePosition;
        }

        public static bool GetButton(string buttonName)
        {
            return _held.Contains(buttonName);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return _held.Contains(buttonName) && !_previous.Contains(buttonName);
        }

        public static bool GetButtonUp(string buttonName)
        {
            return !_held.Contains(buttonName) && _previous.Contains(buttonName);
        }

        public static float GetAxis(string axisName)
        {
            return _axes.TryGetValue(axisName, out float value) ? value : 0f;
        }

        public static bool GetKey(KeyCode key)
        {
            return GetButton(key.ToString());
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return GetButtonDown(key.ToString());
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return GetButtonUp(key.ToString());
        }
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Tells the host to end.
        /// </summary>
        public static void Quit()
        {
            Host.QuitRequested = true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type requiredComponent)
        {
            type = requiredComponent;
        }
    }
}
