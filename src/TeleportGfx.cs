using UnityEngine;

public class TeleportGfx : MonoBehaviour
{
    Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Freezes the animation while the game is paused, including any event that calls
        // RemoveObject.
        if(!GameManager.paused)
        {
            animator.enabled = true;
        }
        else
        {
            animator.enabled = false;
        }
    }
    /// <summary>
    /// Intended as an animation event at the end of the teleport effect.
    /// </summary>
    public void RemoveObject()
    {
        Destroy(this.gameObject);
    }
}
