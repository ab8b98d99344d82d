/*
 * Tests the world select menu: per-world totals, picking a world, opening its level select,
 * leaving to the main menu, and the shadows on worlds. Each world covers 20 levels, stars[0..19]
 * for the first and stars[20..39] for the second, and counts 60 stars. In the first test, Caverns
 * has stars 3 + 2 = 5; treasures 1 of 20, since only index 0 holds all five; and one fairy. Forest
 * has star 1 at index 20 and the fairy at index 39.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Level;

public class WorldMenuTests : LevelTest
{
    /// <summary>
    /// The frame lets the menu fill its texts before the test reads them.
    /// </summary>
    WorldSelectMenu OpenMenu()
    {
        WorldSelectMenu menu = Level.WorldMenu();
        Engine.Frame(FrameTime);
        return menu;
    }

    [Fact]
    public void TotalsEachWorldAndOpensThePickedWorldsLevelSelect()
    {
        GameManager manager = level.gameManager;
        manager.stars[0] = 3;
        manager.stars[19] = 2;
        manager.stars[20] = 1;
        manager.treasures[0] = 5;
        manager.treasures[1] = 4;
        manager.fairies[0] = 1;
        manager.fairies[39] = 1;
        WorldSelectMenu menu = OpenMenu();
        Assert.Equal(("Caverns", "5/60", "1/20", "1/20"), (menu.worldText.text, menu.starsText.text, menu.treasuresText.text, menu.fairiesText.text));

        // Button 1 picks the second world, moves the player icon to x -102.4 and plays sound 8.
        menu.buttons[1].onClick.Invoke();
        Assert.Equal(("Forest", "Forest", "1/60", "0/20", "1/20"), (menu.worldText.text, menu.worldTextShadow.text, menu.starsText.text, menu.treasuresText.text, menu.fairiesText.text));
        Assert.Equal(-102.4f, menu.playerIcon.rectTransform.anchoredPosition.x);
        Assert.True(level.audio.sfx[8].isPlaying);

        // Button 5 opens LevelSelect for the picked world and turns off the world buttons.
        menu.buttons[5].onClick.Invoke();
        Assert.Equal("LevelSelect", SceneManager.GetActiveScene().name);
        Assert.Equal(2, manager.selectedWorld);
        Assert.False(menu.buttons[0].enabled);

        menu.buttons[6].onClick.Invoke();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void EscapeReturnsToTheMainMenu()
    {
        OpenMenu();
        Input.Press(KeyCode.Escape);
        Engine.Frame(FrameTime);

        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.True(level.audio.sfx[7].isPlaying);
    }

    [Fact]
    public void ShadowsShowOnWorldsNotReached()
    {
        level.gameManager.worldReached = 2;
        WorldSelectMenu menu = OpenMenu();

        // With worldReached 2, only the first shadow is clear.
        Assert.Equal(new[] { 0f, 1f, 1f, 1f }, System.Array.ConvertAll(menu.shadows, shadow => shadow.color.a));
    }
}
