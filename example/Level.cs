// The host's part: builds the objects that a level's scene and the world menu's would hold, set
// as the editor would set them. Scenes are not written, so the example and the tests build them
// here.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Level
{
    public const int GroundLayer = 8;
    public const float FrameTime = 0.02f;

    public GameManager gameManager;
    public AudioHandler audio;
    public LevelManager levelManager;
    public Player player;
    public Timer timer;
    public Sprite fullHeart = new Sprite();
    public Sprite emptyHeart = new Sprite();
    public CameraFollow cameraFollow;
    public ControlCanvas controlCanvas;
    public Undead undead;
    public WallCrawler wallCrawler;
    public Treasure treasure;
    public TutorialSign sign;
    public TutorialMenu tutorialMenu;
    public Torch torch;
    public StageClearMenu results;

    /// <summary>
    /// The Undead walks a floor from x -4 to 4.5 with a wall at its right end; the WallCrawler
    /// climbs a wall from y 0 to 6 under a ceiling.
    /// </summary>
    public Level(int levelNumber)
    {
        gameManager = Part<GameManager>("GameManager", "GameManager");
        gameManager.gameObject.AddComponent<StarTimes>();
        gameManager.currentScene = levelNumber;

        audio = Part<AudioHandler>("AudioHandler", "AudioHandler");
        audio.music = audio.gameObject.AddComponent<AudioSource>();
        audio.sfx = new AudioSource[18];
        for (int i = 0; i < audio.sfx.Length; i++)
        {
            audio.sfx[i] = audio.gameObject.AddComponent<AudioSource>();
            audio.sfx[i].clip = new AudioClip();
        }
        audio.music.clip = new AudioClip();
        audio.music.Play();

        levelManager = Part<LevelManager>("LevelManager");
        player = Part<Player>("Player", "Player");
        timer = player.gameObject.AddComponent<Timer>();
        timer.timeText = Part<Text>("TimerText");
        player.hearts = new UiHeart[3];
        for (int i = 0; i < player.hearts.Length; i++)
        {
            Image heart = Part<Image>("Heart" + (i + 1));
            heart.sprite = fullHeart;
            player.hearts[i] = heart.gameObject.AddComponent<UiHeart>();
            typeof(UiHeart).GetField("sprites", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(player.hearts[i], new[] { fullHeart, emptyHeart });
        }
        cameraFollow = Part<CameraFollow>("Main Camera");
        cameraFollow.transform.position = new Vector3(0, 0, -10);
        controlCanvas = Part<ControlCanvas>("ControlCanvas", "ControlCanvas");

        Box("Floor", new Vector3(0.25f, -1, 0), new Vector2(8.5f, 1)).layer = GroundLayer;
        Box("Wall", new Vector3(5, 0.5f, 0), new Vector2(1, 2)).layer = GroundLayer;
        Box("ClimbingWall", new Vector3(-8, 3, 0), new Vector2(1, 6)).layer = GroundLayer;
        Box("Ceiling", new Vector3(-7, 7, 0), new Vector2(3, 2)).layer = GroundLayer;
        GameObject puff = Prefab("Puff");
        undead = Enemy<Undead>("Undead", new Vector3(0, 0, 0), new Vector2(1, 1));
        undead.puff = puff;
        wallCrawler = Enemy<WallCrawler>("WallCrawler", new Vector3(-7, 2, 0), new Vector2(1, 2));
        wallCrawler.puff = puff;

        treasure = Part<Treasure>("Treasure");
        treasure.gameObject.AddComponent<Animator>();
        treasure.transform.position = new Vector3(2, 1, 0);
        treasure.pickupGfx = Prefab("PickupGfx");

        tutorialMenu = Part<TutorialMenu>("TutorialMenu");
        tutorialMenu.tutorialCloseButton = Part<Button>("TutorialCloseButton");
        tutorialMenu.headerText = Part<Text>("HeaderText");
        tutorialMenu.tutorialText = Part<Text>("TutorialText");
        tutorialMenu.continueText = Part<Text>("TutorialContinueText");
        tutorialMenu.gameObject.SetActive(false);
        sign = Part<TutorialSign>("TutorialSign");
        sign.tutorialMenu = tutorialMenu.gameObject;

        torch = Part<Torch>("Torch");
        torch.gameObject.AddComponent<Animator>();
        torch.transform.position = new Vector3(3, 2, 0);
        torch.glow = Prefab("Glow");
        torch.glow.AddComponent<SpriteRenderer>();
        torch.glow.AddComponent<TorchGlow>();

        results = Part<Image>("StageClearMenu").gameObject.AddComponent<StageClearMenu>();
        results.levelCompleteText = Part<RectTransform>("LevelCompleteText").gameObject;
        results.levelCompleteText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 400);
        results.starsFrame = Part<Image>("StarsFrame").gameObject;
        results.menuStar1 = Star("MenuStar1");
        results.menuStar2 = Star("MenuStar2");
        results.menuStar3 = Star("MenuStar3");
        results.treasureImage = Part<Image>("TreasureImage").gameObject;
        results.timeText = Part<Text>("TimeText");
        results.endTime = timer.timeText;
        results.threeStarText = Part<Text>("ThreeStarText");
        results.treasureText = Part<Text>("TreasureText");
        results.treasureAmountText = Part<Text>("TreasureAmountText");
        results.fairyText = Part<Text>("FairyText");
        results.foundText = Part<Text>("FoundText");
        results.continueText = Part<Text>("ContinueText");
        results.replayText = Part<Text>("ReplayText");
        results.bigButton = Part<Button>("BigButton");
        results.continueButton = Part<Button>("ContinueButton");
        results.continueButton.gameObject.AddComponent<Image>();
        results.restartButton = Part<Button>("RestartButton");
        results.restartButton.gameObject.AddComponent<Image>();
    }

    /// <summary>
    /// The world menu: buttons 0 to 4 pick worlds 1 to 5, button 5 opens the level select and
    /// button 6 goes back to the main menu. It needs the GameManager and AudioHandler of a level.
    /// </summary>
    public static WorldSelectMenu WorldMenu()
    {
        WorldSelectMenu menu = Part<WorldSelectMenu>("WorldSelectMenu");
        menu.playerIcon = Part<RectTransform>("PlayerIcon").gameObject.AddComponent<Image>();
        menu.shadows = new Image[4];
        for (int i = 0; i < menu.shadows.Length; i++)
        {
            menu.shadows[i] = Part<Image>("Shadow" + (i + 2));
        }
        menu.buttons = new Button[7];
        for (int i = 0; i < 5; i++)
        {
            int world = i + 1;
            menu.buttons[i] = Part<Button>("World" + world);
            menu.buttons[i].onClick.AddListener(() => menu.SelectWorld(world));
        }
        menu.buttons[5] = Part<Button>("PlayButton");
        menu.buttons[5].onClick.AddListener(menu.GoToLevelSelect);
        menu.buttons[6] = Part<Button>("BackButton");
        menu.buttons[6].onClick.AddListener(menu.ReturnToMain);
        menu.worldText = Part<Text>("WorldText");
        menu.worldTextShadow = Part<Text>("WorldTextShadow");
        menu.starsText = Part<Text>("StarsText");
        menu.treasuresText = Part<Text>("TreasuresText");
        menu.fairiesText = Part<Text>("FairiesText");
        return menu;
    }

    /// <summary>
    /// A dagger thrown by the player, at the given place.
    /// </summary>
    public static Dagger ThrowDagger(Vector3 position)
    {
        Dagger dagger = Part<Dagger>("Dagger", "Dagger");
        dagger.gameObject.AddComponent<SpriteRenderer>();
        dagger.transform.position = position;
        return dagger;
    }

    /// <summary>
    /// Runs frames of FrameTime for the time given.
    /// </summary>
    public static void Run(float seconds)
    {
        for (int i = 0; i < (int)System.Math.Round(seconds / FrameTime); i++)
        {
            Engine.Frame(FrameTime);
        }
    }

    /// <summary>
    /// A mouse click on a button: the left button goes down for a frame, then the click lands
    /// as it is let go.
    /// </summary>
    public static void Click(Button button)
    {
        Input.PressMouseButton(0);
        Engine.Frame(FrameTime);
        button.onClick.Invoke();
    }

    /// <summary>
    /// A touch between two colliders, handed to the target as the engine would.
    /// </summary>
    public static void Touch(Component target, GameObject other)
    {
        target.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));
    }

    public static T Part<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }

    static GameObject Box(string name, Vector3 centre, Vector2 size)
    {
        BoxCollider2D box = Part<BoxCollider2D>(name);
        box.size = size;
        box.transform.position = centre;
        return box.gameObject;
    }

    /// <summary>
    /// Prefabs stay out of the running frames as inactive objects; their clones are active.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject prefab = Part<Animator>(name).gameObject;
        prefab.SetActive(false);
        return prefab;
    }

    static T Enemy<T>(string name, Vector3 position, Vector2 size) where T : MonoBehaviour, new()
    {
        GameObject enemy = Box(name, position, size);
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<Animator>();
        enemy.AddComponent<Controller2D>().collisionMask = 1 << GroundLayer;
        return enemy.AddComponent<T>();
    }

    static GameObject Star(string name)
    {
        GameObject star = Part<Image>(name).gameObject;
        star.AddComponent<Animator>();
        star.AddComponent<MenuStar>();
        return star;
    }
}
