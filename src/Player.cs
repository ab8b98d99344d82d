using UnityEngine;

/// <summary>
/// The player's hearts and treasures. Health starts at the number of heart icons.
/// </summary>
public class Player : MonoBehaviour
{
    public UiHeart[] hearts;
    public int treasures;
    int health;

    // Start is called before the first frame update
    void Start()
    {
        health = hearts.Length;
    }

    /// <summary>
    /// Costs one heart, emptying the last full icon; at no health nothing changes.
    /// </summary>
    public void TakeHit()
    {
        if(health > 0)
        {
            health--;
            hearts[health].ChangeImage();
        }
    }

    public void IncrementTreasures()
    {
        treasures++;
    }
}
