// A plain stand-in for the Unity engine (not Unity itself): 2D physics as the game's scripts use it. Every
// collider is a circle of its radius around its object; Engine moves the bodies and sends the messages.
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
        public bool isTrigger;
        internal bool Meets(Vector2 point, float r) => Vector2.Distance(transform.position, point) <= radius + r;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;
        public void AddForce(Vector2 force) => velocity = velocity + force * Time.deltaTime;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = -1) =>
            Engine.Active.Where(g => (layerMask & 1 << g.layer) != 0)
                .SelectMany(g => g.components.OfType<Collider2D>())
                .Where(c => c.enabled && c.Meets(point, radius)).ToArray();

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2) =>
            Engine.ignored.Add((collider1, collider2));
    }
}
