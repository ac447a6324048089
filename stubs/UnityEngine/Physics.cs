// A stand-in for the Unity engine: bodies, constraints, the fixed joint, colliders and the raycast.
namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;

        public bool freezeRotation
        {
            get => (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation;
            set => constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation;
        }

        public void WakeUp() { }

        /// <summary>Moves the body by the step on the axes its constraints leave free.</summary>
        internal Vector3 Move(Vector3 step)
        {
            if (constraints.HasFlag(RigidbodyConstraints.FreezePositionX)) step.x = 0;
            if (constraints.HasFlag(RigidbodyConstraints.FreezePositionY)) step.y = 0;
            if (constraints.HasFlag(RigidbodyConstraints.FreezePositionZ)) step.z = 0;
            transform.position = transform.position + step;
            return step;
        }
    }

    public class FixedJoint : Component
    {
        public Rigidbody connectedBody;
    }

    /// <summary>A unit box around its object's position.</summary>
    public class Collider : Component { }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion) => transform.position = transform.position + motion;
    }

    public struct RaycastHit { }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        /// <summary>Each body moves by velocity x step, and drags the body its fixed joint holds by the same step.</summary>
        internal static void Step()
        {
            foreach (var body in GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<Rigidbody>()))
            {
                var step = body.Move(body.velocity * Time.fixedDeltaTime);
                body.GetComponent<FixedJoint>()?.connectedBody?.Move(step);
            }
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return GameObject.all.Any(g => g.activeSelf && (layerMask & 1 << g.layer) != 0 && g.GetComponent<Collider>() != null
                && Hits(origin - g.transform.position, direction.normalized, maxDistance));
        }

        /// <summary>Whether the ray, from origin relative to the box's centre, enters the unit box within maxDistance.</summary>
        static bool Hits(Vector3 origin, Vector3 direction, float maxDistance)
        {
            float near = 0, far = maxDistance;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            for (int i = 0; i < 3; i++)
            {
                if (MathF.Abs(d[i]) < 1e-6f)
                {
                    if (MathF.Abs(o[i]) > 0.5f) return false;
                    continue;
                }
                float t1 = (-0.5f - o[i]) / d[i], t2 = (0.5f - o[i]) / d[i];
                near = MathF.Max(near, MathF.Min(t1, t2));
                far = MathF.Min(far, MathF.Max(t1, t2));
            }
            return near <= far;
        }
    }
}
