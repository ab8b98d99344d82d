// The start: plays the host's part for one level and the world menu after it, through the
// stand-in's frame loop, and prints what a player would see.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Level 2 sets GameManager.currentScene to 2, so any result stored by SetGoals goes to entry 1 of
// its arrays.
Level level = new Level(2);
// This first frame runs Start on every live behaviour, so Player sets its health to its three
// hearts before anything hits it; without it, TakeHit would find health 0 and change nothing.
Engine.Frame(Level.FrameTime);
level.timer.StartTimer();
Play(3);

// The player's object is handed to the treasure as the other side of an OnCollisionEnter2D, and
// the line after prints both counts that the touch may change.
Level.Touch(level.treasure, level.player.gameObject);
Say("Treasures: " + level.levelManager.treasures + " (player " + level.player.treasures + ")");
Level.Touch(level.sign, level.player.gameObject);
// A frame lets behaviours that the touch turned live run Start before the header is read.
Engine.Frame(Level.FrameTime);
Say("Tutorial: " + level.tutorialMenu.headerText.text);
level.tutorialMenu.tutorialCloseButton.onClick.Invoke();

// Each pass runs 50 frames (1 / 0.02) and then prints both enemies' positions.
for (int second = 0; second < 3; second++)
{
    Play(1);
    Say("Undead at x " + level.undead.transform.position.x.ToString("0.00") + ", WallCrawler at y " + level.wallCrawler.transform.position.y.ToString("0.00"));
}
Level.Touch(level.undead, level.player.gameObject);
Say("Hearts: " + Hearts());
// The dagger is made at the Undead's own position and is the other object of its collision.
Level.Touch(level.undead, Level.ThrowDagger(level.undead.transform.position).gameObject);
// Find only sees active objects that are still in the scene, so null means the Undead was removed
// or deactivated.
Say(GameObject.Find("Undead") == null ? "The dagger destroyed the Undead" : "The Undead lives");
Play(10);

level.timer.StopTimer();
level.results.FadeIn();
// Frames run until the results screen fills continueText.
while (level.results.continueText.text == "")
{
    Engine.Frame(Level.FrameTime);
}
StageClearMenu results = level.results;
int stars = 0;
foreach (GameObject star in new[] { results.menuStar1, results.menuStar2, results.menuStar3 })
{
    // A star counts only when its Image alpha is exactly 1.
    stars += star.GetComponent<Image>().color.a == 1 ? 1 : 0;
}
Say(results.timeText.text + ", three stars at " + results.threeStarText.text + ", stars: " + stars);
Say(results.treasureText.text + " " + results.treasureAmountText.text + ", " + results.fairyText.text + " " + results.foundText.text);
Say("[" + results.continueText.text + "] [" + results.replayText.text + "]: continue");
// Click holds mouse button 0 (and so "Fire1") down for one frame before it invokes onClick.
Level.Click(results.continueButton);
Say("Scene loaded: " + SceneName());

WorldSelectMenu menu = Level.WorldMenu();
Engine.Frame(Level.FrameTime);
Say(menu.worldText.text + ": stars " + menu.starsText.text + ", treasures " + menu.treasuresText.text + ", fairies " + menu.fairiesText.text);
// Button 1's listener is SelectWorld(2).
menu.buttons[1].onClick.Invoke();
Say(menu.worldText.text + ": stars " + menu.starsText.text + ", treasures " + menu.treasuresText.text + ", fairies " + menu.fairiesText.text);
menu.buttons[5].onClick.Invoke();
// The level's GameManager is still in the scene after the load, so its selectedWorld can be read
// here.
Say("Scene loaded: " + SceneName() + " for world " + level.gameManager.selectedWorld);

void Play(float seconds)
{
    Level.Run(seconds);
    Say("Timer: " + level.timer.timeText.text);
}

string Hearts()
{
    string hearts = "";
    foreach (UiHeart heart in level.player.hearts)
    {
        // An icon is full only while its sprite is the level's fullHeart object, compared by
        // reference.
        hearts += heart.GetComponent<Image>().sprite == level.fullHeart ? "full " : "empty ";
    }
    return hearts.Trim();
}

string SceneName()
{
    Scene scene = SceneManager.GetActiveScene();
    // A null name falls back to the build index, so a scene known only by number prints as "level
    // N".
    return scene.name ?? "level " + scene.buildIndex;
}

static void Say(string line)
{
    System.Console.WriteLine(line);
}
