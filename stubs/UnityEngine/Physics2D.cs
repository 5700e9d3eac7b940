// Stand-in for the engine's 2D colliders, as EdgeAdjust calls them: an edge collider keeps its points.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public sealed class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = { Vector2.zero, Vector2.zero };
        public int pointCount => points.Length;
        public float edgeRadius;
    }
}
