/*
 * Bobs its object up and down and periodically turns on the animator's glimmer flag: two seconds
 * after each return to state 1 the flag is set, and EndGlimmer clears it and restarts the count.
 */
using UnityEngine;

public class TitleText : MonoBehaviour
{
    Animator animator;
    float glimmerTimerMax = 2;
    float glimmerTimer;
    float state = 1;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        HandleGlimmer();
        HandleMovement();
    }
    void HandleGlimmer()
    {
        if(state == 1)
        {
            glimmerTimer += Time.deltaTime;
            if(glimmerTimer >= glimmerTimerMax)
            {
                glimmerTimer = 0;
                state = 2;
                animator.SetBool("glimmer", true);
            }
        }
        
    }
    void EndGlimmer()
    {
        animator.SetBool("glimmer", false);
        state = 1;
    }
    float direction = 1;
    float maxDistance = 0.3f;
    float distance;
    float moveSpeed = 0.2f;
    Vector3 velocity;

    void HandleMovement()
    {
       // Travels 0.3 units at 0.2 units per second, so the direction flips every 1.5 s.
       velocity = new Vector3(0, (direction * moveSpeed) * Time.deltaTime, 0);
        distance += moveSpeed * Time.deltaTime;

        if(distance > maxDistance)
        {
            distance = 0;
            direction *= -1;
        }
        transform.Translate(velocity);
    }
}
