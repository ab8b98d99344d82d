using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the player's progress across scene loads and moves between levels and menus. Level N is
/// scene N, from 1 to 100; menus load by name.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static bool paused;

    public int currentScene;
    public int worldReached = 1;
    /// <summary>
    /// The world picked on the world menu, kept for its level select.
    /// </summary>
    public int selectedWorld = 1;

    /// <summary>
    /// Entry N-1 holds the best result of level N.
    /// </summary>
    public int[] stars = new int[100];
    public int[] treasures = new int[100];
    public int[] fairies = new int[100];

    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public int Getlevel()
    {
        return currentScene;
    }

    /// <summary>
    /// Keeps the better of the stored and the new result for each goal, so a worse replay loses
    /// nothing.
    /// </summary>
    public void SetGoals(int stars, int treasures, int fairy)
    {
        int i = currentScene - 1;
        if(stars > this.stars[i])
        {
            this.stars[i] = stars;
        }
        if(treasures > this.treasures[i])
        {
            this.treasures[i] = treasures;
        }
        if(fairy > fairies[i])
        {
            fairies[i] = fairy;
        }
    }

    /// <summary>
    /// 2 continues to the next level, opening the next world after a world's last level; 3 replays
    /// the current one.
    /// </summary>
    public void EndLevel(int type)
    {
        if(type == 2)
        {
            if(currentScene % 20 == 0 && currentScene / 20 + 1 > worldReached)
            {
                worldReached = currentScene / 20 + 1;
            }
            currentScene++;
            SceneManager.LoadScene(currentScene);
        }
        else if(type == 3)
        {
            SceneManager.LoadScene(currentScene);
        }
    }

    public void LoadLevelSelect(int world)
    {
        selectedWorld = world;
        SceneManager.LoadScene("LevelSelect");
    }

    public void ReturnToMain()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void LoadOutro()
    {
        SceneManager.LoadScene("Outro");
    }
}
