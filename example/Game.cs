// The host's part of Unity: builds the game's three scenes in code, as the editor would hold them,
// with blank placeholders for art and sound, and turns typed commands into input and frames.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>Empty (or file-backed) prefs, a fixed seed, the scenes registered, and the start menu open.</summary>
    public static void Begin(string prefsFile = null)
    {
        Host.Reset();
        PlayerPrefs.Use(prefsFile);
        UnityEngine.Random.InitState(1);
        // Each name must match the string later given to Application.LoadLevel, as "GameOverScene"
        // does in YakaPlayer.YakaKill. The delegate registered with it builds that scene's objects
        // in code.
        Host.Register("StartScene", StartScene);
        Host.Register("MainGameScene", MainGameScene);
        Host.Register("GameOverScene", GameOverScene);
        Open("StartScene");
    }

    /// <summary>Loads the scene and runs the frame that starts it.</summary>
    public static void Open(string scene)
    {
        Application.LoadLevel(scene);
        Host.Run(2);
    }

    /// <summary>
    /// The first word picks the action. A number runs that many frames. Key, button and mouse each
    /// set one input and run one frame. Touch runs two frames, a press and then a release. Show
    /// prints the active objects. Any other first word names an active object, and the second word
    /// names a method to send it.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // RemoveEmptyEntries collapses runs of spaces, so a blank or all-space line returns here
        // and runs no frame.
        if (words.Length == 0) return;
        // A leading number wins over every other reading, so "3 key Space" runs three frames and
        // ignores the rest. If key, button, mouse or touch has no word after it, an
        // IndexOutOfRangeException is thrown. An unknown key name makes Enum.Parse throw. The loop
        // in Program prints either message after "? ".
        if (int.TryParse(words[0], out int frames)) Host.Run(frames);
        else if (words[0] == "key") { Host.keys.Add(Enum.Parse<KeyCode>(words[1])); Host.Run(1); }
        else if (words[0] == "button") { Host.buttons.Add(words[1]); Host.Run(1); }
        else if (words[0] == "mouse")
        {
            Host.mouse = true;
            Host.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
            Host.Run(1);
        }
        else if (words[0] == "touch")
        {
            // The press begins at the first point. After one frame, the release comes either at
            // that same point or at the fourth and fifth words.
            Host.touches = new[] { new Touch { position = new Vector2(Number(words[1]), Number(words[2])), phase = TouchPhase.Began } };
            Host.Run(1);
            // "touch 100 200 300 200" has five words, so end is 3 and the release is at (300,
            // 200), a drag of 200 to the right. "touch 100 200" ends where it began, a tap. With
            // exactly four words the third word is ignored, and the touch is also a tap.
            int end = words.Length > 4 ? 3 : 1;
            Host.touches = new[] { new Touch { position = new Vector2(Number(words[end]), Number(words[end + 1])), phase = TouchPhase.Ended } };
            Host.Run(1);
        }
        else if (words[0] == "show") Show();
        else if (words.Length > 1)
        {
            // GameObject.Find returns only active objects, so a hidden page or button can't take a
            // message. When nothing matches, the exception carries the name back to the command
            // loop.
            GameObject target = GameObject.Find(words[0]) ?? throw new ArgumentException("no active object " + words[0]);
            // The third word, if any, is the message's single string argument, and any later words
            // are dropped.
            target.SendMessage(words[1], words.Length > 2 ? words[2] : null);
            // Runs two frames, as Open does after a scene loads.
            Host.Run(2);
        }
        else throw new ArgumentException("unknown command " + line);
    }

    /// <summary>
    /// InvariantCulture makes a dot the decimal separator whatever the machine's locale. Text that
    /// isn't a number throws FormatException.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Show()
    {
        foreach (GameObject obj in Host.objects.ToArray())
        {
            // activeInHierarchy is false when the object or any of its parents is inactive, so the
            // children of a hidden page are skipped as well.
            if (!obj.activeInHierarchy) continue;
            string line = obj.name + " " + obj.transform.position;
            Text text = obj.GetComponent<Text>();
            if (text != null) line += " \"" + text.text + "\" " + text.color;
            Renderer renderer = obj.GetComponent<Renderer>();
            Image image = obj.GetComponent<Image>();
            Canvas canvas = obj.GetComponent<Canvas>();
            // The ?. operator gives null for a missing component, and null == false is false. So
            // only a component that is present and disabled marks the line hidden.
            if (renderer?.enabled == false || image?.enabled == false || canvas?.enabled == false) line += " hidden";
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// Every GameObject the scenes build comes through here. It is a prefab only when asked, takes
    /// the given tag and a position at z 0, and is then parented, with no parent when parent is
    /// null.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged", bool prefab = false)
    {
        GameObject obj = prefab ? Host.Prefab(name) : new GameObject(name);
        obj.tag = tag;
        obj.transform.position = new Vector3(x, y, 0);
        obj.transform.SetParent(parent?.transform);
        return obj;
    }

    static T Add<T>(GameObject obj) where T : Component, new() => obj.AddComponent<T>();

    static AudioClip Clip(string name) => new AudioClip(name);

    /// <summary>
    /// The sprite takes the object's name and the given size. SpriteRenderer.bounds reports that
    /// size around the object's position.
    /// </summary>
    static SpriteRenderer Picture(GameObject obj, float width, float height)
    {
        SpriteRenderer renderer = Add<SpriteRenderer>(obj);
        renderer.sprite = new Sprite(obj.name, width, height);
        return renderer;
    }

    /// <summary>
    /// A box that isn't a trigger is solid: BoxCollider2D.RestOn can stand a falling body on its
    /// top. Overlaps compares half-sizes, so two 1-wide boxes overlap when their centres are less
    /// than 1 apart on x.
    /// </summary>
    static BoxCollider2D Box(GameObject obj, float width, float height, bool trigger = false)
    {
        BoxCollider2D box = Add<BoxCollider2D>(obj);
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>A sprite with a box collider of its size.</summary>
    static GameObject Piece(string name, float width, float height, bool trigger, float x = 0, float y = 0, GameObject parent = null, bool prefab = true)
    {
        // Pieces default to prefabs. The player and the starting ground pass prefab: false, so
        // they are made with new GameObject instead.
        GameObject obj = Make(name, x, y, parent, prefab: prefab);
        Picture(obj, width, height);
        Box(obj, width, height, trigger);
        return obj;
    }

    /// <summary>
    /// gravityScale defaults to 0 here, while a bare Rigidbody2D starts at 1. The player is the
    /// only body these scenes give gravity.
    /// </summary>
    static Rigidbody2D Body(GameObject obj, float gravityScale = 0)
    {
        Rigidbody2D body = Add<Rigidbody2D>(obj);
        body.gravityScale = gravityScale;
        return body;
    }

    /// <summary>
    /// Returns the added component so a caller can set a field on the same line, as the Circle,
    /// Hills and Clouds lines do.
    /// </summary>
    static T Scenery<T>(string name, float x, float y, float width, float height) where T : Component, new()
    {
        GameObject obj = Make(name, x, y);
        Picture(obj, width, height);
        return Add<T>(obj);
    }

    static Text Label(string name, float x, float y, GameObject parent = null)
    {
        Text text = Add<Text>(Make(name, x, y, parent));
        // White replaces the black that Text starts with.
        text.color = new Color(1, 1, 1);
        return text;
    }

    static Transform Button(string name, float x, float y, GameObject parent = null)
    {
        GameObject button = Make(name, x, y, parent);
        Add<Image>(button);
        return button.transform;
    }

    static ParticleSystem Particles(string name) => Add<ParticleSystem>(Make(name, prefab: true));

    static GameObject MainCamera(float x = 0)
    {
        // The MainCamera tag is what Camera.main looks up.
        GameObject camera = Make("Main Camera", x, 0, tag: "MainCamera");
        // Keeps the given x but moves z to -10, ten units from the sprites at z 0.
        camera.transform.position = new Vector3(x, 0, -10);
        Add<Camera>(camera);
        return camera;
    }

    static void StartScene()
    {
        MainCamera();
        GameObject audio = Make("AudioManager");
        Add<AudioSource>(audio);
        AudioManager audioManager = Add<AudioManager>(audio);
        audioManager.music = Clip("Music");
        // playSound matches clips by name, so this clip plays only when a caller asks for
        // "ButtonClicked" exactly.
        audioManager.sounds = new[] { Clip("ButtonClicked") };

        GameObject menu = Make("StartScreen");
        StartScreen start = Add<StartScreen>(menu);
        start.titleScreen = Button("Title", 400, 380, menu);
        start.runButton = Button("RunButton", 400, 240, menu);
        start.howButton = Button("HowButton", 400, 170, menu);
        start.settingsButton = Button("SettingsButton", 760, 440, menu);
        start.leaderButton = Button("LeaderboardButton", 250, 80, menu);
        start.achievementButton = Button("AchievementsButton", 400, 80, menu);
        start.storeButton = Button("StoreButton", 550, 80, menu);
        // The three pages share the centre point 400, 240 and are children of the menu, so an
        // inactive menu makes them inactive in the hierarchy too.
        start.howtoPage = Make("HowToPage", 400, 240, menu);
        start.loadingPage = Make("LoadingPage", 400, 240, menu);
        start.storePage = Make("StorePage", 400, 240, menu);
        start.textHighScore = Label("HighScoreText", 400, 310, menu);

        // The store and its two labels sit under storePage, so they are active in the hierarchy
        // only when both the page and the menu are.
        StoreController store = Add<StoreController>(Make("Store", 400, 240, start.storePage));
        store.txt_chicks = Label("StoreChicks", 400, 400, start.storePage);
        store.Messages = Label("StoreMessage", 400, 300, start.storePage);
        store.coolColour = new Color(0, 1, 0);
        store.hotColour = new Color(1, 0, 0);
        store.tickSound = Clip("Tick");

        GameObject exit = Make("ExitButton", 40, 440, menu);
        // This is the only start-menu object given a collider, a 60 by 60 box; the buttons are
        // images only.
        Box(exit, 60, 60);
        Add<ExitGame>(exit);
    }

    static void MainGameScene()
    {
        // The 1 by 1 player at y -2.5 has its bottom at -3. That is exactly the top of the 2-high
        // StartGround centred at y -4, so RestOn can hold it there. YakaPlayer's dodge halves this
        // box to 1 by 0.5.
        GameObject player = Piece("YakaPlayer", 1, 1, false, 0, -2.5f, prefab: false);
        player.tag = "YakaPlayer";
        Body(player, 1);
        Add<AudioSource>(player);
        Add<YakaPlayer>(player);
        YakaAudio yakaAudio = Add<YakaAudio>(player);
        yakaAudio.yakaJump = Clip("YakaJump");
        yakaAudio.yakaNos = Clip("YakaNos");

        // The camera starts at x 5, and with targetOffsetX 5 that is the player's start at x 0
        // plus the offset.
        GameObject camera = MainCamera(5);
        CameraControl follow = Add<CameraControl>(camera);
        follow.target = player;
        follow.targetOffsetX = 5;

        // The world ahead of the camera is made by spawners it carries, and cleared behind it.
        GameObject destructor = Make("Destructor", -15, 0, camera);
        // A trigger strip 1 wide and 20 high, parented to the camera 10 units to its left.
        Box(Make("FireBallDestroyer", -10, 0, camera, "FireBallDestroyer"), 1, 20, true);

        GameObject obstacle = Piece("Obstacle", 1, 1, false);
        Body(obstacle);
        Add<obstacleMove>(obstacle);
        Add<destroyOffscreen>(obstacle).offScreenX = 0;
        GameObject fireBall = Piece("FireBall", 0.5f, 0.5f, true);
        Body(fireBall);
        Add<obstacleMove>(fireBall);
        Add<FireBallShoot>(fireBall);

        GameObject groundPiece = Piece("Ground", 10, 2, false, 0, -4);
        // The obstacle spawner is a child of the ground prefab, placed at y -1.5, which is 2.5
        // above the ground piece at -4.
        spawner obstacleSpawner = Add<spawner>(Make("ObstacleSpawner", 0, -1.5f, groundPiece, prefab: true));
        obstacleSpawner.prefabs = new[] { obstacle, fireBall };
        // A water piece: a 4-wide pool between two banks.
        GameObject water = Make("Water", 0, -4, prefab: true);
        // Banks 3 wide centred at ±3.5 span from 2 to 5 on each side. That leaves exactly the
        // pool's width between them, and the whole piece is 10 wide like groundPiece. The pool is
        // a trigger, so nothing rests on it.
        Piece("Bank", 3, 2, false, -3.5f, -4, water);
        Piece("Bank", 3, 2, false, 3.5f, -4, water);
        TrapWater trap = Add<TrapWater>(Piece("Pool", 4, 1, true, 0, -4, water));
        trap.fallToWaterSound = Clip("Splash");
        trap.waterParticle = Particles("WaterParticle");
        GroundSpawner grounds = Add<GroundSpawner>(Make("GroundSpawner", 20, -4, camera));
        // groundPiece fills two of the three entries and water one.
        grounds.prefabs = new[] { groundPiece, groundPiece, water };
        grounds.destructor = destructor;

        GameObject background = Make("Background", prefab: true);
        Picture(background, 20, 10);
        BackgroundSpawner backgrounds = Add<BackgroundSpawner>(Make("BackgroundSpawner", 15, 0, camera));
        backgrounds.prefab = background;
        backgrounds.destructor = destructor;

        GameObject coin = Piece("Coin", 0.5f, 0.5f, true);
        Coin coinScript = Add<Coin>(coin);
        coinScript.coinPickSound = Clip("CoinPick");
        coinScript.coinPickup = Particles("CoinPickup");
        coinScript.coinPickup2 = Particles("CoinPickup2");
        CoinSpawner coins = Add<CoinSpawner>(Make("CoinSpawner", 17, -2.5f, camera));
        coins.prefab = coin;
        coins.offsetX = 0.5f;

        GameObject chick = Piece("Chick", 0.5f, 0.5f, true);
        ChickController chickScript = Add<ChickController>(chick);
        chickScript.ChickParticle = Particles("ChickParticle");
        chickScript.ChickPickup = Clip("ChickPick");
        chickScript.chickenSpeed = 0.03f;
        CoinSpawner chicks = Add<CoinSpawner>(Make("ChickSpawner", 17, -3, camera));
        chicks.prefab = chick;
        chicks.offsetX = 3;

        GameObject spike = Piece("Spike", 0.8f, 1, true);
        SpikeCollision spikeScript = Add<SpikeCollision>(spike);
        spikeScript.hitSound = Clip("SpikeHit");
        spikeScript.breakSound = Clip("SpikeBreak");
        spikeScript.spikeCollision1 = Particles("SpikeParticle");
        spikeScript.spikeBreak = Particles("SpikeBreakParticle");
        Add<SpikeSpawner>(Make("SpikeSpawner", 12, -2.5f, camera)).prefab = spike;

        // BackgroundChanger reads this object's SpriteRenderer, which Picture adds. With 10 points
        // per background and three sprites, a score of 25 gives step 2, Night, and a score of 30
        // gives step 3, which wraps to Day.
        GameObject backdrop = Make("background", 5, 0, camera, "background");
        Picture(backdrop, 20, 10);
        BackgroundChanger changer = Add<BackgroundChanger>(backdrop);
        changer.backgrounds = new[] { new Sprite("Day", 20, 10), new Sprite("Evening", 20, 10), new Sprite("Night", 20, 10) };
        changer.pointsPerBackground = 10;

        // The ground the run starts on, and the scenery around it.
        Piece("StartGround", 30, 2, false, 5, -4, prefab: false);
        GameObject strip = Make("ground", 0, -3.5f);
        Picture(strip, 20, 1);
        Body(strip);
        screenAnimation loop = Add<screenAnimation>(strip);
        loop.changeX = -10;
        loop.velocity = new Vector2(-4, 0);
        loop.startScreenVelocity = new Vector2(-1, 0);
        fenceMove fence = Scenery<fenceMove>("Fence", 0, -2, 10, 1);
        fence.velocity = new Vector2(-0.5f, 0);
        Body(fence.gameObject);
        Scenery<StartingBackground>("StartingBackground", 0, 0, 20, 10);
        Scenery<Polla>("Polla", 3, -2.5f, 1, 1);
        Scenery<circleRotate>("Circle", 6, 3, 2, 2).speed = 2;
        Scenery<ParallaxScrolling>("Hills", 0, -1, 20, 4).speedMultiplier = 0.5f;
        Scenery<FollowCam>("Clouds", 10, 3, 4, 1).character = player;

        // The menu and the game's managers.
        GameObject manager = Make("GameManager");
        Add<AudioSource>(manager);
        GameAudio gameAudio = Add<GameAudio>(manager);
        gameAudio.yakaJump = Clip("Jump");
        gameAudio.yakaNos = Clip("Nos");
        swipeManager swipes = Add<swipeManager>(manager);
        swipes.minSwipeDistX = 50;
        swipes.minSwipeDistY = 50;
        GameObject dancer = Make("DancingYaka", 2, 0);
        Picture(dancer, 2, 2);
        Add<YakaAnimation>(dancer);
        ObjectManager objects = Add<ObjectManager>(manager);
        // YAKA and dancingYaka point to the same dancing object, once as a GameObject and once as
        // its transform.
        objects.YAKA = dancer;
        objects.dancingYaka = dancer.transform;
        objects.titleScreen = Button("Title", 400, 380);
        objects.settingsMenu = Button("Settings", 740, 420);
        GameObject pauseMenu = Make("PauseMenu", 400, 240);
        objects.pauseMenu = pauseMenu.transform;
        Add<Pause>(Make("Pause", 760, 440)).pauseMenu = pauseMenu;
        GameObject pauseCanvas = Make("PauseCanvas", 400, 240);
        Add<Canvas>(pauseCanvas);
        Add<VisibilityManager>(pauseCanvas);

        ScoreHandler score = Add<ScoreHandler>(Make("HUD"));
        score.scoreText = Label("ScoreText", 100, 450);
        score.highScoreText = Label("HighScoreText", 400, 450);
        score.ChickText = Label("ChickText", 700, 450);
        // The jump and boost buttons are 1 by 1 trigger boxes parented to the camera, 7 units to
        // either side of it and 4 up.
        GameObject jump = Make("JumpButton", -7, 4, camera);
        Box(jump, 1, 1, true);
        Add<jumpButton>(jump);
        GameObject boost = Make("BoostButton", 7, 4, camera);
        Box(boost, 1, 1, true);
        Add<boostButton>(boost);
        // The trail starts at y -20, far below the ground at -4.
        GameObject trail = Make("TouchTrail", 0, -20, tag: "trail");
        Body(trail);
        Box(trail, 1, 1, true);
        TouchTrail touchTrail = Add<TouchTrail>(trail);
        touchTrail.YakaPlayer = player;
        // Takes the Camera component that MainCamera added to this camera.
        touchTrail.mainCamera = camera.GetComponent<Camera>();
        touchTrail.isMouseOkay = true;
        touchTrail.isTouchOkay = false;
    }

    static void GameOverScene()
    {
        MainCamera();
        GameObject screen = Make("EndGame");
        EndGame end = Add<EndGame>(screen);
        end.scoreText = Label("Score", 400, 260, screen);
        end.HighScore = Button("NewHighScore", 600, 330, screen);
        end.HighScore.localScale = new Vector3(50, 50, 50);
        end.Message = Button("Message", 400, 380, screen);
        end.ScoreText = Button("ScoreLabel", 400, 300, screen);
        end.RunAgain = Button("RunAgain", 300, 120, screen);
        end.shareFB = Button("ShareFacebook", 500, 120, screen);
        Button("Home", 400, 60, screen);
        end.firework = Particles("Firework");
        // This Pause gets a new, empty PauseMenu object at the origin.
        Add<Pause>(Make("Pause")).pauseMenu = Make("PauseMenu");
    }
}
