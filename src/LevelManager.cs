using UnityEngine;

/// <summary>
/// What the player found in this level, read by the results screen, and whether pausing is
/// allowed.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public int treasures;
    public bool fairy;
    public bool canPause = true;
}
