/*
 * Tests the stage results screen: how a finished run's time, treasures and fairy are revealed,
 * which inputs are taken and when, and what continue and replay record and load. Finish sets up a
 * run and fades the screen in; RunUntil and RevealAll run frames until the reveal ends. Goals are
 * stored per level at index level number minus one, so level 2 writes index 1 and level 100 index
 * 99. With star times 24, 19 and 15, 16 seconds earns two stars, 10 seconds three and 20 seconds
 * one.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Level;

/// <summary>
/// Level 2's star times are 24, 19 and 15 seconds.
/// </summary>
public class ResultsScreenTests : LevelTest
{
    StageClearMenu Results => level.results;
    GameManager Manager => level.gameManager;

    /// <summary>
    /// Times the run with the real timer, then sets the counts the results read before fading the
    /// screen in.
    /// </summary>
    void Finish(int levelNumber, float seconds, int treasures, bool fairy)
    {
        Manager.currentScene = levelNumber;
        level.timer.StartTimer();
        Run(seconds);
        level.timer.StopTimer();
        level.levelManager.treasures = treasures;
        level.levelManager.fairy = fairy;
        Results.FadeIn();
    }

    void RunUntil(System.Func<bool> done)
    {
        // Stops after 1000 frames, so a reveal that never ends fails the assert instead of
        // looping.
        for (int i = 0; i < 1000 && !done(); i++)
        {
            Engine.Frame(FrameTime);
        }
        Assert.True(done());
    }

    void RevealAll() => RunUntil(() => Results.continueText.text == "continue");

    bool[] Stars(string animation)
    {
        // A star counts only when it is fully opaque and its animator has the given flag set.
        return new[] { Results.menuStar1, Results.menuStar2, Results.menuStar3 }
            .Select(star => star.GetComponent<Image>().color.a == 1 && star.GetComponent<Animator>().GetBool(animation)).ToArray();
    }

    [Fact]
    public void RevealShowsTheRunAndContinueRecordsItAndLoadsTheNextLevel()
    {
        Finish(2, 16, 5, true);
        RevealAll();

        Assert.Equal("Time:00:16.00", Results.timeText.text);
        Assert.Equal("00:15", Results.threeStarText.text);
        Assert.Equal(new[] { true, true, false }, Stars("activate"));
        Assert.True(level.audio.sfx[17].isPlaying);
        Assert.Equal("5/5", Results.treasureAmountText.text);
        Assert.Equal("Fairy", Results.fairyText.text);
        Assert.Equal("found", Results.foundText.text);

        Results.continueButton.onClick.Invoke();
        Assert.Equal((2, 5, 1), (Manager.stars[1], Manager.treasures[1], Manager.fairies[1]));
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.True(level.audio.sfx[8].isPlaying);
        Assert.False(level.audio.fadeMusic);
    }

    [Fact]
    public void ClicksWaitForTheRevealWhichATapSkips()
    {
        Finish(2, 10, 3, false);
        // Once the header has slid to y 161 the reveal is still running, so the continue and
        // restart clicks load no scene and record no stars.
        RunUntil(() => Results.levelCompleteText.GetComponent<RectTransform>().anchoredPosition.y == 161);

        Results.continueButton.onClick.Invoke();
        Results.restartButton.onClick.Invoke();
        Assert.Null(SceneManager.GetActiveScene().name);
        Assert.Equal(0, Manager.stars[1]);

        // A tap on the big button skips the reveal: one frame later every line shows, and all
        // three stars (10 seconds beats 15) take the rush animation.
        Results.bigButton.onClick.Invoke();
        Engine.Frame(FrameTime);
        Assert.Equal("continue", Results.continueText.text);
        Assert.Equal(new[] { true, true, true }, Stars("rush"));
        Assert.Equal("3/5", Results.treasureAmountText.text);
        Assert.Equal("not found", Results.foundText.text);
        Assert.True(Results.continueButton.GetComponent<Image>().enabled);

        Results.continueButton.onClick.Invoke();
        Assert.Equal(3, Manager.stars[1]);
    }

    [Fact]
    public void ReplayRecordsTheGoalsAndReloadsTheLevel()
    {
        // 20 seconds beats only the 24-second goal, so replay records one star and reloads build
        // index 2.
        Finish(2, 20, 0, false);
        RevealAll();
        Results.restartButton.onClick.Invoke();

        Assert.Equal(1, Manager.stars[1]);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(2, Manager.currentScene);
    }

    [Fact]
    public void ContinueAtAWorldsEndFadesTheMusicAndOpensTheNextWorld()
    {
        // Level 20 ends the first world: continue raises worldReached to 2, loads build index 21
        // and fades the music out between 0.5 and 1.1 seconds.
        Finish(20, 16, 0, false);
        RevealAll();
        Results.continueButton.onClick.Invoke();

        Assert.Equal(2, Manager.worldReached);
        Assert.Equal(21, SceneManager.GetActiveScene().buildIndex);
        Run(0.5f);
        Assert.True(level.audio.music.isPlaying);
        Run(0.6f);
        Assert.False(level.audio.music.isPlaying);
        Assert.False(level.audio.fadeMusic);
    }

    [Fact]
    public void ContinueAtTheLastLevelGoesToTheOutroWithoutRecording()
    {
        // Level 100 leads to the Outro by name, hides the controls, leaves fadeMusic on and
        // records nothing at index 99.
        Finish(100, 16, 5, true);
        RevealAll();
        Results.continueButton.onClick.Invoke();

        Assert.Equal("Outro", SceneManager.GetActiveScene().name);
        Assert.False(level.controlCanvas.gameObject.activeSelf);
        Assert.True(level.audio.fadeMusic);
        Assert.Equal(0, Manager.stars[99]);
    }

    /// <summary>
    /// The presses are read during the frame run once the reveal has ended.
    /// </summary>
    void PressOnceShown(int levelNumber, params string[] buttons)
    {
        Finish(levelNumber, 16, 2, false);
        RevealAll();
        foreach (string button in buttons)
        {
            Input.Press(button);
        }
        Engine.Frame(FrameTime);
    }

    [Fact]
    public void JumpContinues()
    {
        PressOnceShown(2, "Jump");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(2, Manager.treasures[1]);
    }

    [Fact]
    public void AMouseClickOnContinueContinues()
    {
        Finish(2, 16, 2, false);
        RevealAll();
        // Click goes through Level's mouse helper, not onClick.Invoke.
        Click(Results.continueButton);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void JumpWithFire1AtTheLastLevelGoesToTheOutro()
    {
        PressOnceShown(100, "Jump", "Fire1");
        Assert.Equal("Outro", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Fire1Replays()
    {
        PressOnceShown(2, "Fire1");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(2, Manager.stars[1]);
    }

    [Fact]
    public void GoalsKeepTheBestOfEachReplay()
    {
        // Each goal keeps its best: stars 3, 1, 2 give 3, treasures 2, 5, 4 give 5, fairies 0, 1,
        // 0 give 1.
        Manager.SetGoals(3, 2, 0);
        Manager.SetGoals(1, 5, 1);
        Manager.SetGoals(2, 4, 0);

        Assert.Equal((3, 5, 1), (Manager.stars[1], Manager.treasures[1], Manager.fairies[1]));
    }
}
