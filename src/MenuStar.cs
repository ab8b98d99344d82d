using UnityEngine;

/// <summary>
/// A star of the results screen, animated by its Animator.
/// </summary>
public class MenuStar : MonoBehaviour
{
    /// <summary>
    /// Starts the star's pop.
    /// </summary>
    public void ActivateStar()
    {
        GetComponent<Animator>().SetBool("activate", true);
    }

    /// <summary>
    /// Shows the star at once as it ends.
    /// </summary>
    public void Rush()
    {
        GetComponent<Animator>().SetBool("rush", true);
    }
}
