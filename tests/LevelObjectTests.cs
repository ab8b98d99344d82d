/*
 * Tests how the level's objects behave as frames run: the run timer, treasure pickup, tutorial
 * signs, the undead and wall crawler enemies, the torch glow, the teleport effect and the title
 * text. Each test acts through Level's helpers (Touch, ThrowDagger, Part, Run) and Engine.Frame or
 * Input.Press, then reads what the game left in objects, texts, sprites, animators and sounds. The
 * level comes from LevelTest's constructor, which clears the engine's static scene first, so tests
 * share no objects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Level;

public class LevelObjectTests : LevelTest
{
    [Fact]
    public void TimerCountsOnlyWhileStartedAndNotPaused()
    {
        // A second passes before StartTimer, yet the text stays at zero.
        Run(1);
        Assert.Equal("00:00.00", level.timer.timeText.text);

        level.timer.StartTimer();
        Run(1.5f);
        // The paused second adds nothing, so the text and end time stay at 1.5 seconds.
        GameManager.paused = true;
        Run(1);
        Assert.Equal("00:01.50", level.timer.timeText.text);
        Assert.Equal(1.5f, level.timer.GetEndTime(), 3);
    }

    [Fact]
    public void TimerPastTenMinutesKeepsItsColon()
    {
        level.timer.StartTimer();
        // One frame of 615.3 seconds is 10 minutes 15.3 seconds, so the minutes take two digits
        // ahead of the colon.
        Engine.Frame(615.3f);

        Assert.Equal("10:15.30", level.timer.timeText.text);
    }

    [Fact]
    public void PlayerPicksUpTheTreasure()
    {
        // A touch by the undead counts for nothing; only the player takes the treasure.
        Level.Touch(level.treasure, level.undead.gameObject);
        Assert.Equal(0, level.levelManager.treasures);

        Level.Touch(level.treasure, level.player.gameObject);
        // The level manager and the player each count the treasure.
        Assert.Equal((1, 1), (level.levelManager.treasures, level.player.treasures));
        Assert.True(level.audio.sfx[17].isPlaying);
        Assert.Null(GameObject.Find("Treasure"));
        GameObject pickup = GameObject.Find("PickupGfx(Clone)");
        // The pickup effect is checked on x and z.
        Assert.Equal((2f, -4f), (pickup.transform.position.x, pickup.transform.position.z));
    }

    [Fact]
    public void TutorialSignPausesAndItsButtonCloses()
    {
        // Sign type 4 gives the "Treasures" page.
        level.sign.type = 4;
        Level.Touch(level.sign, level.player.gameObject);
        Assert.True(GameManager.paused);
        Assert.False(level.levelManager.canPause);

        // The tutorial's texts are filled only once a frame has run.
        Engine.Frame(FrameTime);
        Assert.Equal("Treasures", level.tutorialMenu.headerText.text);
        Assert.Equal("- Tap to continue -", level.tutorialMenu.continueText.text);

        level.tutorialMenu.tutorialCloseButton.onClick.Invoke();
        Assert.False(GameManager.paused);
        Assert.True(level.levelManager.canPause);
        Assert.False(level.tutorialMenu.gameObject.activeSelf);
    }

    [Fact]
    public void JumpClosesTheTutorial()
    {
        // The sign keeps the type the level gave it; the jump press is read during the next frame.
        Level.Touch(level.sign, level.player.gameObject);
        Engine.Frame(FrameTime);
        Input.Press("Jump");
        Engine.Frame(FrameTime);

        Assert.False(GameManager.paused);
        Assert.False(level.tutorialMenu.gameObject.activeSelf);
    }

    /// <summary>
    /// Runs frames for the time given and gives back the least and the most that the value took.
    /// </summary>
    static (float, float) Range(float seconds, System.Func<float> value)
    {
        // The value is sampled before the first frame too. The frame count is seconds / FrameTime
        // rounded down, so the run can fall short of the full time by less than one frame.
        float least = value();
        float most = least;
        for (int i = 0; i < (int)(seconds / FrameTime); i++)
        {
            Engine.Frame(FrameTime);
            least = System.Math.Min(least, value());
            most = System.Math.Max(most, value());
        }
        return (least, most);
    }

    [Fact]
    public void UndeadWalksTurnsHurtsAndDiesToAnActiveDagger()
    {
        Transform undead = level.undead.transform;
        (float least, float most) = Range(4, () => undead.position.x);
        Assert.InRange(most, 3.9f, 4f);
        Assert.InRange(least, -3.6f, -3.4f);

        Level.Touch(level.undead, level.player.gameObject);
        // One touch takes one heart: the third heart is no longer the full sprite.
        Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(level.player.hearts, heart => heart.GetComponent<Image>().sprite == level.fullHeart));

        // A hidden dagger on the undead leaves it alive.
        Dagger hidden = Level.ThrowDagger(undead.position);
        hidden.HideDagger();
        Level.Touch(level.undead, hidden.gameObject);
        Assert.NotNull(GameObject.Find("Undead"));

        // The dagger is thrown far from the undead; Touch alone makes the hit.
        Dagger dagger = Level.ThrowDagger(new Vector3(5, 5, 0));
        Level.Touch(level.undead, dagger.gameObject);
        Assert.Null(GameObject.Find("Undead"));
        Assert.False(dagger.GetActive());
        Assert.False(dagger.GetComponent<SpriteRenderer>().enabled);
        Assert.True(level.audio.sfx[10].isPlaying);
        // Two puffs appear: the first found sits at the dagger's x of 5, and once it is destroyed
        // the other sits at the undead's x.
        GameObject puff = GameObject.Find("Puff(Clone)");
        Assert.Equal(5f, puff.transform.position.x);
        Object.Destroy(puff);
        Assert.Equal(undead.position.x, GameObject.Find("Puff(Clone)").transform.position.x);

        Transform camera = level.cameraFollow.transform;
        // The kill shakes the camera for a frame; after 0.3 seconds more it is back at (0, 0,
        // -10).
        Engine.Frame(FrameTime);
        Assert.NotEqual((0f, 0f), (camera.position.x, camera.position.y));
        Run(0.3f);
        Assert.Equal((0f, 0f, -10f), (camera.position.x, camera.position.y, camera.position.z));
    }

    [Fact]
    public void WallCrawlerClimbsTurnsAndOutlivesADagger()
    {
        (float least, float most) = Range(3, () => level.wallCrawler.transform.position.y);
        Assert.InRange(most, 4.9f, 5f);
        Assert.InRange(least, 0.9f, 1f);

        Dagger dagger = Level.ThrowDagger(level.wallCrawler.transform.position);
        // The dagger is used up and leaves a puff, but the wall crawler survives it.
        Level.Touch(level.wallCrawler, dagger.gameObject);
        Assert.False(dagger.GetActive());
        Assert.NotNull(GameObject.Find("Puff(Clone)"));
        Assert.NotNull(GameObject.Find("WallCrawler"));

        Level.Touch(level.wallCrawler, level.player.gameObject);
        // Touching the player empties the third heart.
        Assert.Equal(level.emptyHeart, level.player.hearts[2].GetComponent<Image>().sprite);
    }

    [Fact]
    public void TorchGlowAndTeleportEffectFreezeWhilePaused()
    {
        GameObject glow = GameObject.Find("Glow(Clone)");
        Assert.Equal((3f, 2f), (glow.transform.position.x, glow.transform.position.y));
        Animator teleport = Level.Part<Animator>("TeleportGfx");
        // TeleportGfx is added by hand to the part so its pause handling runs.
        teleport.gameObject.AddComponent<TeleportGfx>();

        GameManager.paused = true;
        Engine.Frame(FrameTime);
        // A paused frame turns off the torch, glow and teleport animators; an unpaused frame turns
        // them back on.
        Assert.False(level.torch.GetComponent<Animator>().enabled || glow.GetComponent<Animator>().enabled || teleport.enabled);

        GameManager.paused = false;
        Engine.Frame(FrameTime);
        Assert.True(level.torch.GetComponent<Animator>().enabled && glow.GetComponent<Animator>().enabled && teleport.enabled);

        // RemoveObject destroys the effect's object.
        teleport.gameObject.SendMessage("RemoveObject");
        Assert.Null(GameObject.Find("TeleportGfx"));
    }

    [Fact]
    public void TorchGlowShowsBrighter()
    {
        Engine.Frame(FrameTime);
        GameObject glow = GameObject.Find("Glow(Clone)");
        Assert.Equal(0.05f, glow.GetComponent<SpriteRenderer>().color.a);
        // MakeBrighter raises the glow's alpha from 0.05 to 0.15.
        glow.GetComponent<TorchGlow>().MakeBrighter();

        Assert.Equal(0.15f, glow.GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void TitleTextGlimmersAfterTwoSecondsAndBobs()
    {
        Animator title = Level.Part<Animator>("TitleText");
        title.gameObject.AddComponent<TitleText>();
        // After 1.5 seconds there is no glimmer yet, and the title sits at y 0.3.
        Run(1.5f);
        Assert.False(title.GetBool("glimmer"));
        Assert.Equal(0.3f, title.transform.position.y, 2);

        // At 2.1 seconds the glimmer has begun and the title has moved below 0.3.
        Run(0.6f);
        Assert.True(title.GetBool("glimmer"));
        Assert.True(title.transform.position.y < 0.3f);

        // EndGlimmer clears the glimmer flag.
        title.gameObject.SendMessage("EndGlimmer");
        Assert.False(title.GetBool("glimmer"));
    }
}
