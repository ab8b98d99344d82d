/*
 * Shows a tutorial panel whose header and body are chosen by type, which whoever opens the panel
 * sets along with active. While active, it rewrites the texts every frame and closes on the close
 * button or Jump. Closing clears active, unpauses the game, lets LevelManager allow pausing again
 * and deactivates the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialMenu : MonoBehaviour
{
    public Button tutorialCloseButton;

    public Text headerText;
    public Text tutorialText;
    public Text continueText;
    public bool active;
    public int type = 1;
    // Start is called before the first frame update
    void Start()
    {
        // Texts start empty, so nothing shows before the first active frame fills them.
        headerText.text = "";
        tutorialText.text = "";
        continueText.text = "";
        tutorialCloseButton.onClick.AddListener(TutorialClick);
    }

    // Update is called once per frame
    void Update()
    {
        if(active)
        {
            SetText();
            HandleInput();
        }
    }
    void TutorialClick()
    {
        // Deactivating the object also stops Update, so the panel polls no more input until it is
        // activated again.
        active = false;
        GameManager.paused = false;
        GameObject.Find("LevelManager").GetComponent<LevelManager>().canPause = true;
        gameObject.SetActive(false);
    }
    void HandleInput()
    {
        // Keyboard or gamepad path of the close button.
        if(Input.GetButtonDown("Jump"))
        {
            TutorialClick();
        }
    }
    public void SetText()
    {
        // Logs on every frame the panel is active, since Update calls SetText each frame.
        Debug.Log("set text" + type);
        // Types 1 to 7 have texts; any other type leaves the header and body as they were, empty
        // unless an earlier type set them, while the continue text is still set.
        if(type == 1)
        {
            headerText.text = "Movement";
            tutorialText.text = "Jump against walls to grab on to them. Press the jump button while hanging on to a wall to perform a wall jump. You can also perform a double jump by pressing the jump button while airborne.";
        }
        else if(type == 2)
        {
            headerText.text = "Dagger";
            tutorialText.text = "Press the B to throw your dagger. Press the attack button again to teleport to the current location of the dagger. Note that the dagger has a limited range.";
        }
        else if(type == 3)
        {
            headerText.text = "Fairy";
            tutorialText.text = "Each level contains an elusive Fairy who will disappear after a set time. You can try to catch the fairy in each level for extra challenge.";
        }
        else if(type == 4)
        {
            headerText.text = "Treasures";
            tutorialText.text = "Each level contains five treasures. For extra challenge you can try to collect all treasures to receive the treasure badge for each level.";
        }
        else if(type == 5)
        {
            headerText.text = "Stars";
            tutorialText.text = "You will receive a star rating upon completing each level based on the time you took to finish. Try to complete each level as fast as you can to receive the 3 star rating.";
        }
        else if(type == 6)
        {
            headerText.text = "Powerups";
            tutorialText.text = "There are various powerups in the game you need to find to overcome different types of obstacles. Powerups only last for a limited time but they respawn at their original location.";
        }
        else if(type == 7)
        {
            headerText.text = "Jumping";
            tutorialText.text = "Press A to jump. Hold the button to jump higher.";
        }
        continueText.text = "- Tap to continue -";
    }
}
