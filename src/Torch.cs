using UnityEngine;

public class Torch : MonoBehaviour
{
    Animator animator;
    public GameObject glow;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        // Glow is spawned once at the torch position and is not parented, so it does not follow
        // the torch.
        Instantiate(glow, transform.position, Quaternion.identity);
    }

    // Update is called once per frame
    void Update()
    {
        if(!GameManager.paused)
        {
            // Only re-enables when needed to avoid touching the animator every frame.
            if(animator.enabled == false)
            {
                animator.enabled = true;
            }
        }
        else
        {
            animator.enabled = false;
        }
    }
}
