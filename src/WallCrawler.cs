/*
 * Moves an enemy up and down a wall, reversing when Controller2D reports a hit above or below or
 * when the wall beside it ends. Update calls HandleMovement each unpaused frame and freezes the
 * animator while GameManager.paused is set. The wall test casts sideways from the end of the
 * collider it is moving toward. Touching an object named "Player" calls TakeHit. An active dagger
 * is hidden with a puff, but the crawler is not destroyed.
 */
using UnityEngine;

public class WallCrawler : MonoBehaviour
{
    SpriteRenderer spriteRenderer;
    Animator animator;
    Controller2D controller;

    float moveSpeed = 3f;
    /// <summary>
    /// +1 moves up and -1 moves down; being public, it can be set per instance to choose the
    /// starting direction.
    /// </summary>
    public float direction = 1f;
    Vector3 velocity;

    public GameObject puff;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        controller = GetComponent<Controller2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!GameManager.paused)
        {
            // Reactivate animator
            if (!animator.enabled)
            {
                animator.enabled = true;
            }

            HandleMovement();
        }
        else
        {
            // Freeze animations
            animator.enabled = false;
        }
    }

    void HandleMovement()
    {
        // Only velocity.y is set, so the crawler never moves sideways on its own.
        velocity.y = direction * moveSpeed;
        controller.Move(velocity * Time.deltaTime);

        // Switch direction vertical collision
        if (controller.collisions.below || controller.collisions.above)
        {
            // Bouncing off a ceiling or floor keeps it moving back along the same wall.
            direction *= -1f;
        }

        // Wall check
        TestEdgeCollision();
    }

    void TestEdgeCollision()
    {
        float dist = 1f;
        float height = GetComponent<BoxCollider2D>().size.y;
        Vector2 forwardDir = new Vector2(0f, 0f);

        // With no flip the wall is looked for on the left, and a flipped sprite looks right.
        if (!spriteRenderer.flipX)
        {
            forwardDir = Vector2.left;
        }
        else
        {
            forwardDir = Vector2.right;
        }

        // Casts from the leading end of the collider; with height 1 and direction +1 the origin is
        // 0.5 above centre.
        Vector2 origin = new Vector2(transform.position.x, transform.position.y + (direction * height / 2));

        // Raycast check for wall at edges
        RaycastHit2D wallCheck = Physics2D.Raycast(origin, forwardDir, dist, controller.collisionMask);
        Debug.DrawRay(origin, forwardDir * dist, Color.blue);

        if (!wallCheck)
        {
            // If no wall lies within 1 unit at the leading end, the crawler reverses so it stays
            // on the wall.
            direction *= -1f;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == "Player")
        {
            // Call player take damage manager
            collision.gameObject.GetComponent<Player>().TakeHit();
        }
        else if (collision.gameObject.tag == "Dagger" && collision.gameObject.GetComponent<Dagger>().GetActive())
        {
            // Hide dagger and spawn hit VFX
            collision.gameObject.GetComponent<Dagger>().HideDagger();
            // Unlike Undead, nothing here destroys the crawler, so a dagger only vanishes against
            // it.
            Instantiate(puff, collision.gameObject.transform.position, Quaternion.identity);
        }
    }
}
