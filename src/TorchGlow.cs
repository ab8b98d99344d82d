using UnityEngine;

public class TorchGlow : MonoBehaviour
{
    Animator animator;
    SpriteRenderer spriteRenderer;
    float brightness = 0.05f;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        spriteRenderer = GetComponent<SpriteRenderer>();
        // Alpha is applied at start and again by MakeBrighter.
        spriteRenderer.color = new Color(1,1,1,brightness);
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
        }
        else
        {
            animator.enabled = false;
        }
    }
    public void MakeBrighter()
    {
        brightness = 0.15f;
        spriteRenderer.color = new Color(1,1,1,brightness);
    }
}
