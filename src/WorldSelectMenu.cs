/*
 * Runs the world-select screen. Start reads how far the player has reached and the collection
 * arrays from GameManager, hides the shadows over unlocked worlds and sums per-world stars,
 * fairies and completed treasures. SelectWorld moves the player icon, plays a sound and refreshes
 * the labels. GoToLevelSelect and ReturnToMain disable the buttons and input before asking
 * GameManager to change scene. Escape does the same as ReturnToMain but leaves the buttons
 * enabled. The active flag makes sure only one exit is requested.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class WorldSelectMenu : MonoBehaviour
{
    public Image playerIcon;
    public Image[] shadows;
    public Button[] buttons;
    public Text worldText;
    public Text worldTextShadow;
    public Text starsText;
    public Text treasuresText;
    public Text fairiesText;

    /// <summary>
    /// Per-world totals, filled once by CountItems in Start and read by SetText.
    /// </summary>
    private int world1Stars;
    private int world2Stars;
    private int world3Stars;
    private int world4Stars;
    private int world5Stars;

    private int world1Treasures;
    private int world2Treasures;
    private int world3Treasures;
    private int world4Treasures;
    private int world5Treasures;

    private int world1Fairies;
    private int world2Fairies;
    private int world3Fairies;
    private int world4Fairies;
    private int world5Fairies;

    /// <summary>
    /// Current world from 1 to 5, held as a float and compared with whole numbers; it starts at 1
    /// to match the icon position set in Start.
    /// </summary>
    private float selection = 1f;
    /// <summary>
    /// Number of worlds reached, read from GameManager.worldReached in Start.
    /// </summary>
    private float worldsOpen = 1f;

    /// <summary>
    /// Cleared as soon as an exit is chosen, so later Update calls ignore Escape and cannot request
    /// a second scene change.
    /// </summary>
    private bool active = true;

    // Start is called before the first frame update
    void Start()
    {
        worldsOpen = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().worldReached;

        // Makes the first four shadows opaque, so shadows must hold at least four entries.
        for (int i = 0; i < 4; i++)
        {
            shadows[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }

        if (worldsOpen > 1f)
        {
            // Clears shadows 0 up to worldsOpen-2; with worldsOpen 3, shadows 0 and 1 become
            // transparent and 2 and 3 stay opaque.
            for (int i = 0; i < worldsOpen-1; i++)
            {
                shadows[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
            }
        }

        CountItems();
        SetText();

        // Places the icon in the world 1 slot, matching the starting selection.
        Vector2 newPos = new Vector2(-204.8f, -8f);
        playerIcon.rectTransform.anchoredPosition = newPos;
    }

    // Update is called once per frame
    void Update()
    {
        if (active)
        {
            HandleInput();
        }
    }

    public void SelectWorld(int world)
    {
        // Set new selection, changing icon position

        if (world != selection)
        {
            // Plays the sound only when the choice actually changes, so re-clicking the current
            // world is silent.
            GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().PlaySfx(8);
        }

        selection = world;

        Vector2 newPos = new Vector2(0f, -8f);
        // Each world is 102.4 units right of the previous one, giving x = -204.8 + (world - 1) *
        // 102.4; world 4 gives 102.4. Any other value keeps x at 0, while the labels show Castle.
        switch (world)
        {
            case 1:
                newPos.x = -204.8f;
                break;
            case 2:
                newPos.x = -102.4f;
                break;
            case 3:
                newPos.x = 0f;
                break;
            case 4:
                newPos.x = 102.4f;
                break;
            case 5:
                newPos.x = 204.8f;
                break;
        }

        playerIcon.rectTransform.anchoredPosition = newPos;
        SetText();
    }

    void HandleInput()
    {
        // Load main menu - esc
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Unlike ReturnToMain, the Escape path leaves the buttons enabled.
            active = false;
            GameObject.Find("GameManager").GetComponent<GameManager>().ReturnToMain();
            GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().PlaySfx(7);
        }
    }

    public void ReturnToMain()
    {
        // Load main menu 
        DisableButtons();

        active = false;
        GameObject.Find("GameManager").GetComponent<GameManager>().ReturnToMain();
        GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().PlaySfx(7);
    }

    public void GoToLevelSelect()
    {
        DisableButtons();
        // Loads from the current selection before active is cleared; the sound plays after the
        // load is requested.
        HandleSelection();
        GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().PlaySfx(6);
        active = false;
    }

    void DisableButtons()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].GetComponent<Button>().enabled = false;
        }
    }

    void HandleSelection()
    {
        // Update game manager with world
        // Load new scene based on selection

        if (selection == 1f)
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().LoadLevelSelect(1);
        }
        else if (selection == 2f)
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().LoadLevelSelect(2);
        }
        else if (selection == 3f)
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().LoadLevelSelect(3);
        }
        else if (selection == 4f)
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().LoadLevelSelect(4);
        }
        else if (selection == 5f)
        {
            GameObject.Find("GameManager").GetComponent<GameManager>().LoadLevelSelect(5);
        }
    }

    void SetText()
    {
        // Sets the world image and the correct level data

        if(selection == 1f)
        {
            worldText.text = "Caverns";
            // Each world is shown out of 60 stars, 20 treasures and 20 fairies, matching the 20
            // slots per world that CountItems sums.
            starsText.text = (world1Stars) + "/60";
            treasuresText.text = (world1Treasures) + "/20";
            fairiesText.text = (world1Fairies) + "/20";
        }
        else if (selection == 2f)
        {
            worldText.text = "Forest";
            starsText.text = (world2Stars) + "/60";
            treasuresText.text = (world2Treasures) + "/20";
            fairiesText.text = (world2Fairies) + "/20";
        }
        else if (selection == 3f)
        {
            worldText.text = "Temple";
            starsText.text = (world3Stars) + "/60";
            treasuresText.text = (world3Treasures) + "/20";
            fairiesText.text = (world3Fairies) + "/20";
        }
        else if (selection == 4f)
        {
            worldText.text = "Volcano";
            starsText.text = (world4Stars) + "/60";
            treasuresText.text = (world4Treasures) + "/20";
            fairiesText.text = (world4Fairies) + "/20";
        }
        else
        {
            worldText.text = "Castle";
            starsText.text = (world5Stars) + "/60";
            treasuresText.text = (world5Treasures) + "/20";
            fairiesText.text = (world5Fairies) + "/20";
        }

        // The shadow label copies whatever name was just chosen, so the two always match.
        worldTextShadow.text = worldText.text;
    }

    void CountItems()
    {
        // Reads 100 slots from GameManager's arrays, 20 per world, so slot 25 counts toward world
        // 2. The totals are added to fields that start at zero, and Start calls this once.
        for (int i = 0; i < 100; i++)
        {
            if (i < 20)
            {
                world1Stars += GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().stars[i];
                world1Fairies += GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().fairies[i];

                // A treasure slot counts as one completed treasure only when its value is exactly
                // 5; any other value adds nothing.
                if(GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().treasures[i] == 5)
                {
                    world1Treasures++;
                }
            }
            else if (i < 40)
            {
                world2Stars += GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().stars[i];
                world2Fairies += GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().fairies[i];

                if (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().treasures[i] == 5)
                {
                    world2Treasures++;
                }
            }
            else if (i < 60)
            {
                world3Stars += GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().stars[i];
                world3Fairies += GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().fairies[i];

                if (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().treasures[i] == 5)
                {
                    world3Treasures++;
                }
            }
            else if (i < 80)
            {
                world4Stars += GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().stars[i];
                world4Fairies += GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().fairies[i];

                if (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().treasures[i] == 5)
                {
                    world4Treasures++;
                }
            }
            else
            {
                world5Stars += GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().stars[i];
                world5Fairies += GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().fairies[i];

                if (GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().treasures[i] == 5)
                {
                    world5Treasures++;
                }
            }
        }
    }
}
