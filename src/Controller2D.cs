using UnityEngine;

/// <summary>
/// Moves its object by a step, cut short where a raycast meets a collider of collisionMask. The
/// rays start a skin width inside the BoxCollider2D beside it.
/// </summary>
public class Controller2D : MonoBehaviour
{
    const float skinWidth = 0.015f;

    public LayerMask collisionMask;
    public CollisionInfo collisions;
    /// <summary>
    /// True when the last move was stopped by a wall on either side.
    /// </summary>
    public bool horizontalCollision;

    public struct CollisionInfo
    {
        public bool above, below;
        public bool left, right;
    }

    public void Move(Vector3 velocity)
    {
        collisions = new CollisionInfo();
        Vector2 size = GetComponent<BoxCollider2D>().size;
        if (velocity.x != 0)
        {
            velocity.x = Cast(velocity.x, Vector2.right, size.x / 2, ref collisions.left, ref collisions.right);
        }
        if (velocity.y != 0)
        {
            velocity.y = Cast(velocity.y, Vector2.up, size.y / 2, ref collisions.below, ref collisions.above);
        }
        horizontalCollision = collisions.left || collisions.right;
        transform.Translate(velocity);
    }

    /// <summary>
    /// Casts from the middle of the leading side along one axis and gives back the move on that
    /// axis, cut to end at the obstacle when one is met, flagging the side that met it.
    /// </summary>
    float Cast(float move, Vector2 axis, float halfSize, ref bool negativeSide, ref bool positiveSide)
    {
        float sign = Mathf.Sign(move);
        Vector2 origin = (Vector2)transform.position + axis * (sign * (halfSize - skinWidth));
        RaycastHit2D hit = Physics2D.Raycast(origin, axis * sign, Mathf.Abs(move) + skinWidth, collisionMask);
        if (!hit)
        {
            return move;
        }
        if (sign < 0)
        {
            negativeSide = true;
        }
        else
        {
            positiveSide = true;
        }
        return (hit.distance - skinWidth) * sign;
    }
}
