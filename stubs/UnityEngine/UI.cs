// Stand-in for the Unity engine: the UI components, which keep their state and draw nothing.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public struct ColorBlock
    {
        public Color normalColor;
    }

    public class Slider : Behaviour
    {
        float _value;

        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public ColorBlock colors;

        /// <summary>
        /// Kept within 0..1; a change raises onValueChanged.
        /// </summary>
        public float value
        {
            get { return _value; }
            set
            {
                float clamped = Mathf.Clamp(value, 0f, 1f);
                if (clamped == _value)
                    return;

                _value = clamped;
                onValueChanged.Invoke(clamped);
            }
        }
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    /// <summary>
    /// The host clicks it through onClick.
    /// </summary>
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}
