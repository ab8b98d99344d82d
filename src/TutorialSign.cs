using UnityEngine;

public class TutorialSign : MonoBehaviour
{
    public GameObject tutorialMenu;
    public int type = 1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Opens the tutorial on every contact with the player, so touching the sign again reopens it.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.name == "Player")
        {
            tutorialMenu.SetActive(true);
            // Type must be set before active, since the menu reads type in its next Update.
            tutorialMenu.GetComponent<TutorialMenu>().type = type;
            tutorialMenu.GetComponent<TutorialMenu>().active = true;
            GameManager.paused = true;
            GameObject.Find("LevelManager").GetComponent<LevelManager>().canPause = false;
        }
    }
}
