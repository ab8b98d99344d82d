/*
 * Drives the end-of-level results panel as a state machine stepped from Update. State 1 waits
 * until FadeIn moves it to 2, where the backdrop darkens and the heading slides into place; at the
 * end of state 2 the stars, treasure count and fairy flag are read once from LevelManager,
 * StarTimes and the player's Timer. State 3 plays a timed reveal through HandleReveal, which a tap
 * on bigButton can skip via RushReveal, and both paths end in state 4. In state 4 the continue and
 * replay buttons, Jump, or a non-mouse Fire1 hand the results to GameManager and move to state 5,
 * where nothing further happens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StageClearMenu : MonoBehaviour
{
    public GameObject levelCompleteText;
    public GameObject starsFrame;
    public GameObject menuStar1;
    public GameObject menuStar2;
    public GameObject menuStar3;
    public GameObject treasureImage;

    public Text timeText;
    public Text endTime;
    public Text threeStarText;
    public Text treasureText;
    public Text treasureAmountText;
    public Text fairyText;
    public Text foundText;
    public Text continueText;
    public Text replayText;

    public Button bigButton;
    public Button continueButton;
    public Button restartButton;

    /// <summary>
    /// Top-level phase: 1 waiting for FadeIn, 2 fade and slide, 3 timed reveal, 4 waiting for
    /// continue or replay, 5 finished; HandleState has no branch for 5, so the panel stays as it is
    /// there.
    /// </summary>
    float state = 1;
    /// <summary>
    /// Step of the reveal sequence run by HandleReveal, 1 through 9, with 10 meaning the reveal is
    /// complete; RushReveal jumps straight to 10.
    /// </summary>
    float revealState = 1;
    /// <summary>
    /// Backdrop alpha, raised in state 2 and capped at 0.5.
    /// </summary>
    float alpha;
    Color bgColor;

    Vector2 targetPos;
    /// <summary>
    /// Holds 5 only until state 2 overwrites it with LevelManager's count; it is the value
    /// submitted to SetGoals and the target the on-screen treasure counter climbs to.
    /// </summary>
    float collectedTreasures = 5;

    /// <summary>
    /// One timer shared by every reveal step; each step zeroes it when it advances, so the next
    /// wait starts from 0.
    /// </summary>
    float revealTimer;
    public float smoothTime = 0.9F;
    Vector2 velocity = Vector2.zero;

    /// <summary>
    /// Star count from 0 to 3, built up in state 2 by one for each star time the final time meets.
    /// </summary>
    float stars;
    /// <summary>
    /// Treasure count shown during the reveal, stepped from 0 up to collectedTreasures one at a
    /// time.
    /// </summary>
    float treasures;
    bool fairy;
    float finalTime;

    float threeStarTime;
    /// <summary>
    /// Set by bigButton only while in state 3, and consumed by the next state 3 frame.
    /// </summary>
    bool rushTapped;
    // Start is called before the first frame update
    void Start()
    {
        // Panel, star frame, stars and treasure icon all start fully transparent, and the button
        // images stay hidden until the results are on screen.
        bgColor = new Color(0,0,0,0);
        GetComponent<Image>().color = bgColor;
        // Rest position of the heading; state 2 eases it toward this point.
        targetPos = new Vector2(0, 160);
        starsFrame.GetComponent<Image>().color = new Color(1,1,1,0);
        menuStar1.GetComponent<Image>().color = new Color(1,1,1,0);
        menuStar2.GetComponent<Image>().color = new Color(1,1,1,0);
        menuStar3.GetComponent<Image>().color = new Color(1,1,1,0);
        treasureImage.GetComponent<Image>().color = new Color(1,1,1,0);

        // Each click handler checks the state itself, so clicks outside the matching phase do
        // nothing.
        bigButton.onClick.AddListener(BigButtonClick);
        continueButton.onClick.AddListener(ContinueClick);
        restartButton.onClick.AddListener(RestartClick);

        continueButton.GetComponent<Image>().enabled = false;
        restartButton.GetComponent<Image>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        HandleState();
    }
    void BigButtonClick()
    {
        // Only a tap during the reveal counts; HandleState acts on it in its next state 3 frame.
        if(state == 3)
        {
            rushTapped = true;
        }
    }
    void ContinueClick()
    {
        if(state == 4)
        {
            GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().PlaySfx(8);
            // Moving to state 5 first makes later clicks, Jump presses and Fire1 presses all fail
            // their state 4 check, so the results are submitted once.
            state = 5;
            int fairies = 0;
            if(fairy)
            {
                fairies = 1;
            }
            else
            {
                fairies = 0;
            }
 
            int scene = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().currentScene;
            // Scenes 20, 40, 60, 80 and 100 fade the music out; scene 100 also skips SetGoals and
            // EndLevel and instead disables the controller and loads the outro.
            if(scene == 20 || scene == 40 || scene == 60 ||scene == 80 || scene == 100)
            {
               GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().fadeMusic = true;
               
            }
            if(scene == 100)
            {
                GameObject.FindGameObjectWithTag("ControlCanvas").GetComponent<ControlCanvas>().DisableController();
               GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().LoadOutro();
            }
            else
            {
                // The fairy is passed as 0 or 1.
                GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().SetGoals((int)stars, (int)collectedTreasures, fairies);
                GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().EndLevel(2);
            }

            
            // Turns off the Button components themselves, while their images stay shown.
            continueButton.enabled = false;
            restartButton.enabled = false;
        }
    }
    /// <summary>
    /// Submits the same results as ContinueClick, but always calls EndLevel with 3 and never checks
    /// the scene number, so neither the music fade nor the outro applies.
    /// </summary>
    void RestartClick()
    {
        if(state == 4)
        {  
            rushTapped = false;
            GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().PlaySfx(8);
            state = 5;
            int fairies = 0;
            if(fairy)
            {
                fairies = 1;
            }
            else
            {
                fairies = 0;
            }
 
            GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().SetGoals((int)stars, (int)collectedTreasures, fairies);
            GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().EndLevel(3);
            continueButton.enabled = false;
            restartButton.enabled = false;
        }
    }
    void HandleState()
    {
        if(state == 1)
        {

        }
        else if(state == 2)
        {
            // Adds 0.04 per frame at 50 frames per second, that is 2 per second, so the backdrop
            // reaches its 0.5 cap in about 0.25 s at any frame rate.
            alpha += 0.04f * Time.deltaTime * 50;
            if(alpha >= 0.5f)
            {
                alpha = 0.5f;
            }
            GetComponent<Image>().color = new Color(0,0,0,alpha);

            // SmoothDamp only approaches targetPos asymptotically, with its speed carried between
            // frames through the velocity field.
            levelCompleteText.GetComponent<RectTransform>().anchoredPosition = Vector2.SmoothDamp(levelCompleteText.GetComponent<RectTransform>().anchoredPosition, targetPos, ref velocity, smoothTime);

            // Once the heading is within one unit of the y = 160 target, it is snapped to 161 and
            // the phase ends; a heading that is already below 161 ends the phase on the first
            // frame.
            if(levelCompleteText.GetComponent<RectTransform>().anchoredPosition.y < 161)
            {
                Vector2 pos = new Vector2(0, 161);
                levelCompleteText.GetComponent<RectTransform>().anchoredPosition = pos;
                state = 3;

                // The results are read once, at the switch to state 3; later changes to
                // LevelManager or the timer are not reflected on the panel.
                collectedTreasures = GameObject.Find("LevelManager").GetComponent<LevelManager>().treasures;
                fairy = GameObject.Find("LevelManager").GetComponent<LevelManager>().fairy;

                int level = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().Getlevel();


                float oneStarTime = GameObject.FindGameObjectWithTag("GameManager").GetComponent<StarTimes>().GetStarTime(level, 1);
                float twoStarTime = GameObject.FindGameObjectWithTag("GameManager").GetComponent<StarTimes>().GetStarTime(level, 2);

                threeStarTime = GameObject.FindGameObjectWithTag("GameManager").GetComponent<StarTimes>().GetStarTime(level, 3);

                finalTime = GameObject.FindGameObjectWithTag("Player").GetComponent<Timer>().GetEndTime();

                // Each threshold that the final time is at or under adds a star, e.g. star times
                // 120, 90 and 60 with a final time of 75 give 2 stars; this block runs once
                // because the state leaves 2 in the same step.
                if(finalTime <= oneStarTime)
                {
                    stars += 1;
                }
                if(finalTime <= twoStarTime)
                {
                    stars += 1;
                }
                if(finalTime <= threeStarTime)
                {
                    stars += 1;
                }
            }

        } 
        else if(state == 3)
        {
            HandleReveal();
            // A tap replaces the rest of the timed reveal with RushReveal; HandleReveal has
            // already run this frame, so one step may fire just before the rush.
            if(rushTapped)
            {
                rushTapped = false;
                RushReveal();
                state = 4;
                GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().PlaySfx(8);
            }
        }
        else if(state == 4)
        {
            // Jump does what ContinueClick does, except that for scene 100 it calls LoadOutro
            // without ControlCanvas.DisableController.
            if(Input.GetButtonDown("Jump"))
            {
                rushTapped = false;
                GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().PlaySfx(8);
                state = 5;
                int fairies = 0;
                if(fairy)
                {
                    fairies = 1;
                }
                else
                {
                    fairies = 0;
                }
                int scene = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().currentScene;
                if(scene == 20 || scene == 40 || scene == 60 ||scene == 80 || scene == 100)
                {
                   GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().fadeMusic = true;
                   
                }
                if(scene == 100)
                {
                    GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().LoadOutro();
                }
                else
                {
                    GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().SetGoals((int)stars, (int)collectedTreasures, fairies);
                    GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().EndLevel(2);
                }
            }
            // Mirrors RestartClick. A left click also presses Fire1, so a click is left to the
            // buttons.
            else if (Input.GetButtonDown("Fire1") && !Input.GetMouseButtonDown(0))
            {
                rushTapped = false;
                GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().PlaySfx(8);
                state = 5;
                int fairies = 0;
                if(fairy)
                {
                    fairies = 1;
                }
                else
                {
                    fairies = 0;
                }

                GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().SetGoals((int)stars, (int)collectedTreasures, fairies);
                GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>().EndLevel(3);
            }
        }
    }
    /// <summary>
    /// Puts every result on screen at once in its final state. It uses the same texts as the timed
    /// steps, but shows stars through MenuStar.Rush instead of ActivateStar and without the star
    /// sound, and shows collectedTreasures directly rather than the climbing counter.
    /// </summary>
    void RushReveal()
    {
        timeText.text = "Time:" + endTime.text;

        // The three-star time is shown as whole minutes and seconds with the fraction dropped,
        // e.g. 75.4 gives minute 1 and second 15, shown as 01:15, and 45 gives 00:45; seconds
        // under 10 get a leading 0, so 5 shows 00:05.
        float minute = (int)threeStarTime / 60;
        float second = (int)threeStarTime % 60;

        string minuteText = "00:";
        string secondText = "0";
        if(minute > 0)
        {
            minuteText = "0" + minute + ":";
        }
        if(second >= 10)
        {
            secondText = "";
        }
        threeStarText.text = minuteText + secondText + second;

        starsFrame.GetComponent<Image>().color = new Color(1,1,1,1);
            if(stars >= 1)
            {
                menuStar1.GetComponent<Image>().color = new Color(1,1,1,1);
                menuStar1.GetComponent<MenuStar>().Rush();
            }
            if(stars >= 2)
            {
                menuStar2.GetComponent<Image>().color = new Color(1,1,1,1);
                menuStar2.GetComponent<MenuStar>().Rush();
            }
            if(stars >= 3)
            {
                menuStar3.GetComponent<Image>().color = new Color(1,1,1,1);
                menuStar3.GetComponent<MenuStar>().Rush();
            }

        treasureImage.GetComponent<Image>().color = new Color(1,1,1,1);
        treasureText.text = "Treasure";
        treasureAmountText.text = "" + collectedTreasures + "/" + 5;
        fairyText.text = "Fairy";
        if(fairy)
        {
            foundText.text = "found";
        }
        else
        {
             foundText.text = "not found";
        }
        continueText.text = "continue";
        replayText.text = "replay";
        revealTimer = 0;
        // Step 10 matches no branch in HandleReveal, so no timed step can run after the rush.
        revealState = 10;
        continueButton.GetComponent<Image>().enabled = true;
        restartButton.GetComponent<Image>().enabled = true;

    }
    /// <summary>
    /// Each call advances at most one step; every step except 8 first waits on revealTimer before
    /// acting.
    /// </summary>
    void HandleReveal()
    {
        if(revealState == 1)
        {
            revealTimer += 1 * Time.deltaTime;
            // After 0.5 s, the final time, the three-star target and the empty star frame appear.
            if(revealTimer >= 0.5f)
            {
                timeText.text = "Time:" + endTime.text;

                float minute = (int)threeStarTime / 60;
                float second = (int)threeStarTime % 60;

                string minuteText = "00:";
                string secondText = "0";
                if(minute > 0)
                {
                    minuteText = "0" + minute + ":";
                }
                if(second >= 10)
                {
                    secondText = "";
                }
                threeStarText.text = minuteText + secondText + second;
                
                starsFrame.GetComponent<Image>().color = new Color(1,1,1,1);
                revealTimer = 0;
                revealState = 2;
            }
        }   
        else if(revealState == 2)
        {
            revealTimer += 1 * Time.deltaTime;
            if(revealTimer >= 0.8f)
            {
                revealTimer = 0;
                // With no stars the sequence jumps straight to the treasure step, and steps 3 and
                // 4 likewise go to 5 as soon as a star is missing, e.g. with 2 stars, star 1
                // appears after 0.8 s and star 2 after another 0.2 s, then the sequence moves to
                // 5.
                if(stars >= 1)
                {
                    menuStar1.GetComponent<Image>().color = new Color(1,1,1,1);
                    menuStar1.GetComponent<MenuStar>().ActivateStar();
                    GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().PlaySfx(17);
                    revealState = 3;
                }
                else
                {
                    revealState = 5;
                }
            }
        }  
        else if(revealState == 3)
        {
            revealTimer += 1 * Time.deltaTime;
            if(revealTimer >= 0.2f)
            {
                revealTimer = 0;
                if(stars >= 2)
                {
                    menuStar2.GetComponent<Image>().color = new Color(1,1,1,1);
                    menuStar2.GetComponent<MenuStar>().ActivateStar();
                    GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().PlaySfx(17);
                    revealState = 4;
                }
                else
                {
                    revealState = 5;
                }
            }
        }
        else if(revealState == 4)
        {
            revealTimer += 1 * Time.deltaTime;
            if(revealTimer >= 0.2f)
            {
                revealTimer = 0;
                if(stars >= 3)
                {
                    menuStar3.GetComponent<Image>().color = new Color(1,1,1,1);
                    menuStar3.GetComponent<MenuStar>().ActivateStar();
                    GameObject.FindGameObjectWithTag("AudioHandler").GetComponent<AudioHandler>().PlaySfx(17);
                    revealState = 5;
                }
                else
                {
                    revealState = 5;
                }
            }
        } 
        else if(revealState == 5)
        {
            revealTimer += 1 * Time.deltaTime;
            if(revealTimer >= 0.8f)
            {
                treasureImage.GetComponent<Image>().color = new Color(1,1,1,1);
                treasureText.text = "Treasure";
                // The counter starts from treasures, which is still 0 here, and climbs in steps 7
                // and 8.
                treasureAmountText.text = "" + treasures + "/" + 5;
                revealTimer = 0;
                revealState = 6;
            }
        }
        else if(revealState == 6)
        {
             revealTimer += 1 * Time.deltaTime;
            if(revealTimer >= 0.8f)
            {
                revealTimer = 0;
                revealState = 7;

            }
        }
        else if(revealState == 7)
        {
             // Steps 7 and 8 form a loop: 7 waits 0.05 s, and 8 adds one treasure and returns to 7
             // until the count matches, e.g. 3 collected shows 1, 2 and 3 about 0.05 s apart
             // before 8 moves on to 9.
             revealTimer += 1 * Time.deltaTime;
            if(revealTimer >= 0.05f)
            {
                revealTimer = 0;
                revealState = 8;
            }
        }
        else if(revealState == 8)
        {
            if(treasures < collectedTreasures)
            {
                revealState = 7;
                treasures += 1;
            }
            else
            {
                revealState = 9;
            }
            // Redrawn on every pass through step 8, including the last one that finds the count
            // complete.
            treasureAmountText.text = "" + treasures + "/" + 5;
        }
        else if(revealState == 9)
        {
             revealTimer += Time.deltaTime;
            if(revealTimer >= 0.8f)
            {
                fairyText.text = "Fairy";
                if(fairy)
                {
                    foundText.text = "found";
                }
                else
                {
                    foundText.text = "not found";
                }
 
                revealTimer = 0;
                revealState = 10;

                continueText.text = "continue";
                replayText.text = "replay";
                // The timed reveal ends by switching the panel to state 4 itself, the same end
                // state that the rush path reaches.
                state = 4;
                 continueButton.GetComponent<Image>().enabled = true;
                restartButton.GetComponent<Image>().enabled = true;
            }
           
        }
    }
    /// <summary>
    /// Leaves the idle state 1 and starts the fade and slide of state 2; nothing in this class
    /// calls it.
    /// </summary>
    public void FadeIn()
    {
        state = 2;
    }
}
