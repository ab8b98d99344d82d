/*
 * Drives a ground enemy that walks left and right at a fixed speed and turns around when it hits a
 * wall or reaches a ledge. Each unpaused frame, Update calls HandleMovement, which moves through
 * Controller2D and then runs the ledge raycast. While GameManager.paused is set it neither moves
 * nor animates. On contact it calls TakeHit on an object named "Player". An active dagger destroys
 * it after the dagger is hidden, puffs are spawned and the camera shakes.
 */
using UnityEngine;

public class Undead : MonoBehaviour
{
    SpriteRenderer spriteRenderer;
    Animator animator;
    Controller2D controller;

    /// <summary>
    /// Horizontal speed in world units per second; multiplied by direction and Time.deltaTime, it
    /// gives about 0.067 units per frame at 60 fps.
    /// </summary>
    float moveSpeed = 4f;
    /// <summary>
    /// Only ever +1 (right) or -1 (left), because every change either sets -1 or multiplies by -1.
    /// </summary>
    float direction = 1f;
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
        // velocity.y is never written in this class, so Move gets only this horizontal step.
        velocity.x = direction * moveSpeed;
        controller.Move(velocity * Time.deltaTime);

        // Switch direction after flip
        if (spriteRenderer.flipX && direction == 1f)
        {
            direction = -1f;
        }

        // Switch direction horizontal collision
        if (controller.horizontalCollision)
        {
            direction *= -1f;
            // Sets the facing from the new direction, so the sprite points the way it will move
            // next frame.
            spriteRenderer.flipX = direction < 0 ? true : false;
        }

        // Runs after the move, so the ledge test uses this frame's position and any reversal made
        // above.
        TestEdgeCollision();
    }

    void TestEdgeCollision()
    {
        float dist = 2f;
        float width = GetComponent<BoxCollider2D>().size.x;
        
        // Casts from the leading edge of the collider, using its local size; with width 1 and
        // direction -1 the origin is 0.5 left of centre.
        Vector2 origin = new Vector2(transform.position.x + (direction * width / 2), transform.position.y);
        
        // Raycast check for floor at edges
        RaycastHit2D floorCheck = Physics2D.Raycast(origin, Vector2.down, dist, controller.collisionMask);
        Debug.DrawRay(origin, Vector2.down * dist, Color.blue);

        if (!floorCheck)
        {
            // No ground within 2 units below the leading edge counts as a ledge, so the enemy
            // turns back instead of walking off.
            direction *= -1f;
            spriteRenderer.flipX = direction < 0 ? true : false;
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Matches on the object's name, not its tag, so only an object named exactly "Player" is
        // hurt.
        if (collision.gameObject.name == "Player")
        {
            // Call player take damage manager
            collision.gameObject.GetComponent<Player>().TakeHit();
        }
        else if (collision.gameObject.tag == "Dagger" && collision.gameObject.GetComponent<Dagger>().GetActive())
        {
            GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().PlaySfx(10);
            // Hide dagger and spawn hit VFX
            collision.gameObject.GetComponent<Dagger>().HideDagger();
            // One puff goes at the dagger's position and one at this enemy's, before the enemy is
            // removed.
            Instantiate(puff, collision.gameObject.transform.position, Quaternion.identity);
            Instantiate(puff, transform.position, Quaternion.identity);

            // Bonus screen shake
            GameObject.Find("Main Camera").GetComponent<CameraFollow>().StartShake(1);

            // Handle destroy
            Destroy(gameObject);
        }
    }
}
