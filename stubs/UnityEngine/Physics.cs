// Stand-in for the Unity engine: colliders as spheres, their contact messages, the character
// controller on the floor plane y = 0, raycasts and a navigation agent that walks straight.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        public bool isTrigger;

        /// <summary>
        /// Every collider, whatever its subclass, is a sphere of this radius around the transform's
        /// position, 0.5 by default; Unity uses each collider's own shape, size and centre.
        /// </summary>
        internal float radius { get; set; } = 0.5f;

        internal float WorldRadius
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return radius * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z)));
            }
        }
    }

    public class SphereCollider : Collider
    {
        public new float radius
        {
            get { return base.radius; }
            set { base.radius = value; }
        }
    }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        /// <summary>
        /// A move that ends at or below the floor stops on it.
        /// </summary>
        public void Move(Vector3 motion)
        {
            if (!enabled)
                return;

            Vector3 position = transform.position + motion;
            // Only the floor plane stops the move and sets isGrounded; other colliders are passed
            // through, whereas Unity's controller collides with them and returns collision flags.
            isGrounded = position.y <= 0f;
            if (isGrounded)
                position.y = 0f;

            transform.position = position;
        }
    }

    public class Collision
    {
        public Collider collider { get; private set; }

        internal Collision(Collider collider)
        {
            this.collider = collider;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class LayerMask
    {
        /// <summary>
        /// No layer is named in this project.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            // Unity gives -1 only for an undefined name and finds built-in layers such as
            // "Default".
            return -1;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        static HashSet<Tuple<Collider, Collider>> _touching = new HashSet<Tuple<Collider, Collider>>();

        static List<Collider> ActiveColliders()
        {
            return Host.Components.OfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList();
        }

        /// <summary>
        /// The nearest collider that the ray meets; layers are not used.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;

            foreach (Collider collider in ActiveColliders())
            {
                Vector3 toCentre = collider.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction);
                float squaredRadius = collider.WorldRadius * collider.WorldRadius;
                float squaredGap = toCentre.sqrMagnitude - along * along;
                if (squaredGap > squaredRadius)
                    continue;

                float inside = MathF.Sqrt(squaredRadius - squaredGap);
                // A ray that starts inside a sphere hits it at its exit point, whereas Unity's
                // raycast does not report colliders that contain the origin.
                float distance = along - inside >= 0f ? along - inside : along + inside;
                if (distance >= 0f && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.collider = collider;
                }
            }

            return hitInfo.collider != null;
        }

        /// <summary>
        /// Tells each pair of colliders that begin to overlap: OnTriggerEnter when either is a
        /// trigger, else OnCollisionEnter.
        /// </summary>
        internal static void UpdateContacts()
        {
            List<Collider> colliders = ActiveColliders();
            var touching = new HashSet<Tuple<Collider, Collider>>();

            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    float reach = a.WorldRadius + b.WorldRadius;
                    if (a.gameObject == b.gameObject || (a.transform.position - b.transform.position).sqrMagnitude >= reach * reach)
                        continue;

                    var pair = Tuple.Create(a, b);
                    touching.Add(pair);
                    if (_touching.Contains(pair))
                        continue;

                    if (a.isTrigger || b.isTrigger)
                    {
                        Host.SendAll(a.gameObject, "OnTriggerEnter", b);
                        Host.SendAll(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Host.SendAll(a.gameObject, "OnCollisionEnter", new Collision(b));
                        Host.SendAll(b.gameObject, "OnCollisionEnter", new Collision(a));
                    }
                }
            }

            _touching = touching;
        }
    }

    /// <summary>
    /// There is no mesh: the agent walks straight along the floor to its destination.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3 _destination;

        bool _hasDestination;

        public float speed = 3.5f;

        public Vector3 destination
        {
            get { return _destination; }
            set
            {
                _destination = value;
                _hasDestination = true;
            }
        }

        void Update()
        {
            Vector3 offset = _destination - transform.position;
            offset.y = 0f;
            float step = speed * Time.deltaTime;

            if (!_hasDestination || offset.sqrMagnitude == 0f)
                return;

            transform.rotation = Quaternion.LookRotation(offset);
            transform.position += offset.magnitude <= step ? offset : offset.normalized * step;
        }
    }
}
