// Stand-in for the Unity engine: the plain components. They keep their state and draw or sound
// nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        const float ScreenWidth = 1280f, ScreenHeight = 720f, FieldOfView = 60f;

        /// <summary>
        /// The enabled camera on an active object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.enabled && camera.tag == "MainCamera")
                        return camera;
                }

                return null;
            }
        }

        /// <summary>
        /// A perspective view over a fixed screen, (0, 0) at the bottom left.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = System.MathF.Tan(FieldOfView * Mathf.PI / 360f);
            float x = (position.x / ScreenWidth * 2f - 1f) * tan * ScreenWidth / ScreenHeight;
            float y = (position.y / ScreenHeight * 2f - 1f) * tan;

            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> _bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
        }

        /// <summary>
        /// For the host.
        /// </summary>
        public bool GetBool(string name)
        {
            return _bools.TryGetValue(name, out bool value) && value;
        }

        internal override void Reset()
        {
            base.Reset();
            _bools = new Dictionary<string, bool>(_bools);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            _colors = new Dictionary<string, Color>(source._colors);
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Color GetColor(string name)
        {
            return _colors.TryGetValue(name, out Color value) ? value : default(Color);
        }

        public void SetColor(string name, Color value)
        {
            _colors[name] = value;
        }
    }

    public class MeshRenderer : Component
    {
        Material _material;

        public Material sharedMaterial { get; set; }

        /// <summary>
        /// The renderer's own copy of the shared material, made on first use.
        /// </summary>
        public Material material
        {
            get
            {
                if (_material == null || _material != sharedMaterial)
                    sharedMaterial = _material = new Material(sharedMaterial);

                return _material;
            }
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class AsyncOperation
    {
        internal int _sceneIndex;

        public bool allowSceneActivation = true;
    }
}
