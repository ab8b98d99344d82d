using UnityEngine;

/// <summary>
/// The player's dagger. No line throws it, so it is thrown as it comes into the scene.
/// </summary>
public class Dagger : MonoBehaviour
{
    bool active = true;

    public bool GetActive()
    {
        return active;
    }

    public void HideDagger()
    {
        active = false;
        GetComponent<SpriteRenderer>().enabled = false;
    }
}
