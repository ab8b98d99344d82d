/*
 * Collectible that bobs vertically and glimmers while the game is unpaused, and freezes its
 * animator and motion while paused. Start gives each treasure its own bob phase, direction and
 * first glimmer time. Touching the object named Player plays a sound, adds one to
 * LevelManager.treasures and to the player's count, spawns pickupGfx at z -4 and destroys the
 * treasure.
 */
using UnityEngine;

public class Treasure : MonoBehaviour
{
    Animator animator;
    float glimmerTimerMax = 2;
    float glimmerTimer;
    float state = 1;
    float startY;
    float direction = 1;
    float maxDistance = 0.5f;
    float distance;
    float moveSpeed = 0.4f;
    Vector3 velocity;
    public GameObject pickupGfx;
    // Start is called before the first frame update
    void Start()
    {
        // Random float from 0 to 0.4 that counts as part of the current bob leg already travelled;
        // the position is shifted by the same amount, so the motion starts mid-leg.
        distance = Random.Range(0, 0.4f);
        animator = GetComponent<Animator>();
        startY = transform.position.y;
        // Integer overload excludes the max, so this gives 0 or 1: -1 or 1 by chance.
        direction = Random.Range(0, 2);
        if(direction <= 0)
        {
            direction = -1;
        }
        else
        {
            direction = 1;
        }
        Vector3 pos = new Vector3(transform.position.x, startY + (direction * distance), transform.position.z);
        transform.position = pos;
        glimmerTimer = Random.Range(0, 1.8f);
    }

    // Update is called once per frame
    void Update()
    {
        if(!GameManager.paused)
        {
            if(animator.enabled == false)
            {
                animator.enabled = true;
            }
            HandleGlimmer();
            HandleMovement();
        }
        else
        {
            animator.enabled = false;
        }
    }
    void HandleGlimmer()
    {
        if(state == 1)
        {
            glimmerTimer += 1 * Time.deltaTime;
            // After one glimmer the flag stays on until SetIdle returns the state to 1.
            if(glimmerTimer >= glimmerTimerMax)
            {
                glimmerTimer = 0;
                animator.SetBool("glimmer", true);
                state = 2;
            }
        }
    }
    void HandleMovement()
    {
        velocity = new Vector3(0, (direction * moveSpeed) * Time.deltaTime, 0);
        distance += moveSpeed * Time.deltaTime;

        // At 0.5 units per leg and 0.4 units per second, each leg takes 1.25 s.
        if(distance > maxDistance)
        {
            distance = 0;
            direction *= -1;
        }
        transform.Translate(velocity);
    }
    public void SetIdle()
    {
        state = 1;
        animator.SetBool("glimmer", false);
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.name == "Player") 
        {
            GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().PlaySfx(17);
            GameObject.Find("LevelManager").GetComponent<LevelManager>().treasures ++;
            collision.gameObject.GetComponent<Player>().IncrementTreasures();

            Vector3 pos = new Vector3(transform.position.x, transform.position.y, -4);

            Instantiate(pickupGfx, pos, Quaternion.identity);

            Destroy(this.gameObject);
        }
    }

}
