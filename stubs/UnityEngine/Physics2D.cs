// Stand-in for Unity: 2D colliders, touches and raycasts, written from the game's calls alone.
namespace UnityEngine
{
    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        /// <summary>
        /// The host's part: a touch by other, handed to OnCollisionEnter2D.
        /// </summary>
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct RaycastHit2D
    {
        public float distance;
        bool hit;

        internal RaycastHit2D(float distance)
        {
            this.distance = distance;
            hit = true;
        }

        public static implicit operator bool(RaycastHit2D hit) => hit.hit;
    }

    public static class Physics2D
    {
        /// <summary>
        /// The nearest box of an active object on a layer of layerMask that the ray meets within
        /// distance; a ray that starts inside a box meets it at 0.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float length = (float)System.Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            Vector2 unit = direction * (1 / length);
            RaycastHit2D nearest = new RaycastHit2D();
            foreach (GameObject obj in Engine.objects)
            {
                BoxCollider2D box = obj.GetComponent<BoxCollider2D>();
                if (box == null || !obj.activeSelf || (layerMask & (1 << obj.layer)) == 0)
                {
                    continue;
                }
                float enter = 0;
                float exit = distance;
                Vector2 centre = obj.transform.position;
                if (Slab(origin.x, unit.x, centre.x, box.size.x / 2, ref enter, ref exit)
                    && Slab(origin.y, unit.y, centre.y, box.size.y / 2, ref enter, ref exit)
                    && (!nearest || enter < nearest.distance))
                {
                    nearest = new RaycastHit2D(enter);
                }
            }
            return nearest;
        }

        /// <summary>
        /// Narrows [enter, exit] to where the ray lies between the box's sides on one axis.
        /// </summary>
        static bool Slab(float origin, float direction, float centre, float half, ref float enter, ref float exit)
        {
            if (direction == 0)
            {
                return origin >= centre - half && origin <= centre + half;
            }
            float near = (centre - half - origin) / direction;
            float far = (centre + half - origin) / direction;
            enter = System.Math.Max(enter, System.Math.Min(near, far));
            exit = System.Math.Min(exit, System.Math.Max(near, far));
            return enter <= exit;
        }
    }
}
