/*
 * Tests the game's jobs by driving its scenes through `Game` command strings and then checking
 * scene objects, PlayerPrefs and the lines in `Host.log`. The constructor calls `Game.Begin`
 * before each test. Tests then chain commands with `Do`: a bare number such as "1" steps the
 * frames that `RunUntil`'s summary speaks of, and other strings send keys, touches, mouse clicks
 * or object messages. `RunUntil` steps frames one at a time, jumping water gaps found by
 * `WaterAhead`. `Land` uses it to settle the player before each control check.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job of shared/JOBS.md, driven through the example's scenes and commands.</summary>
public class JobTests
{
    /// <summary>
    /// xUnit builds a fresh instance for each test, so `Game.Begin` runs before every test; the
    /// tests share static `Game`, `Host` and PlayerPrefs state, which is why parallel runs are
    /// disabled above.
    /// </summary>
    public JobTests() => Game.Begin();

    static void Do(params string[] commands)
    {
        foreach (string command in commands) Game.Command(command);
    }

    static GameObject Find(string name) => GameObject.Find(name);
    static T Get<T>(string name) => Find(name).GetComponent<T>();
    static string Text(string name) => Get<Text>(name).text;
    static Rigidbody2D Player => Get<Rigidbody2D>("YakaPlayer");
    static bool Logged(string line) => Host.log.Contains(line);

    /// <summary>Into the game scene, past the in-game title.</summary>
    static void StartRun() => Do("StartScreen startRunning", "GameManager runPressed");

    /// <summary>Runs frames, jumping at each water gap when asked to, until done.</summary>
    static void RunUntil(Func<bool> done, bool jumpWater = true)
    {
        // The 4000-frame cap turns a condition that never comes true into a failed assertion
        // rather than an endless loop.
        for (int frame = 0; frame < 4000 && !done(); frame++)
            Do(jumpWater && WaterAhead(0, 1.5f) ? "key UpArrow" : "1");
        Assert.True(done());
    }

    /// <summary>Whether a water gap starts between these distances ahead of the player.</summary>
    static bool WaterAhead(float from, float to) =>
        Host.objects.Any(o => o.name == "Water(Clone)" && o.transform.position.x - 2 - Player.position.x is var d && d > from && d < to);

    /// <summary>
    /// The prefs are set before the scene opens, so the menu reads them when it starts.
    /// </summary>
    [Fact]
    public void StartMenuOpens()
    {
        PlayerPrefs.SetString("Music", "on");
        PlayerPrefs.SetInt("HighScore", 40);
        Game.Open("StartScene");
        Assert.Null(Find("HowToPage"));
        Assert.Null(Find("LoadingPage"));
        Assert.Null(Find("StorePage"));
        Assert.Equal("Highscore : 40", Text("HighScoreText"));
        Assert.True(Logged("audio: Music") && Logged("Google sign in: Success") && Facebook.Unity.FB.IsInitialized);
        Transform store = Find("StoreButton").transform;
        // The store button starts at zero scale and has grown to full size after 120 frames.
        Assert.Equal(0, store.localScale.x);
        Do("120");
        Assert.Equal(1, store.localScale.x, 2);
        Assert.NotEqual(0, Find("Title").transform.eulerAngles.z);
    }

    /// <summary>
    /// Unlike `StartMenuOpens`, this test never sets the "Music" pref, so no music line may be
    /// logged.
    /// </summary>
    [Fact]
    public void MusicNeedsThePref() => Assert.False(Logged("audio: Music"));

    [Fact]
    public void HowToPageShowsAndHides()
    {
        Do("StartScreen showHowto");
        // The page opens small and reaches full scale after 40 frames; hiding it removes it
        // entirely.
        Assert.True(Find("HowToPage").transform.localScale.x < 0.5f);
        Assert.True(Logged("audio: ButtonClicked"));
        Do("40");
        Assert.Equal(1, Find("HowToPage").transform.localScale.x, 2);
        Do("StartScreen hideHowto");
        Assert.Null(Find("HowToPage"));
    }

    [Fact]
    public void RunLoadsTheGame()
    {
        // Sends the message straight to the menu object. The loading page appears at once, but the
        // main scene is logged only after one more frame.
        Find("StartScreen").SendMessage("startRunning");
        Assert.NotNull(Find("LoadingPage"));
        Do("1");
        Assert.True(Logged("audio: ButtonClicked") && Logged("Achievement unlocked: True") && Logged("scene: MainGameScene"));
        Assert.NotNull(Find("YakaPlayer"));
    }

    [Fact]
    public void StoreSellsAJump()
    {
        // Jump costs 5: 12 chicks before the purchase and 7 after. Reopening the store shows the
        // last message in green.
        PlayerPrefs.SetInt("chicks", 12);
        Do("StartScreen openStore", "Store buyPowerUp jump", "StartScreen closeStore");
        Assert.Null(Find("StorePage"));
        Do("StartScreen openStore");
        Assert.Equal("Jump pickup added!", Text("StoreMessage"));
        Assert.Equal(1, Get<Text>("StoreMessage").color.g);
        Assert.Equal("7", Text("StoreChicks"));
        Assert.Equal(7, PlayerPrefs.GetInt("chicks"));
        Assert.Equal(1, PlayerPrefs.GetInt("jump_pickup"));
        Assert.True(Logged("audio: Tick"));
    }

    [Fact]
    public void StoreRefusals()
    {
        PlayerPrefs.SetInt("chicks", 7);
        PlayerPrefs.SetString("SoundMute", "mute");
        // With 7 chicks, both the spike and the wings purchases are refused, so each must cost
        // more than 7. The message turns red, no pickup is stored and no tick sounds.
        Do("StartScreen openStore", "Store buyPowerUp spike");
        Assert.Equal("Not enouch Chicken!", Text("StoreMessage"));
        Assert.Equal(1, Get<Text>("StoreMessage").color.r);
        Do("Store buyPowerUp wings");
        Assert.Equal(7, PlayerPrefs.GetInt("chicks"));
        Assert.Equal(0, PlayerPrefs.GetInt("spike_pickup") + PlayerPrefs.GetInt("jump_pickup"));
        Assert.False(Logged("audio: Tick"));
    }

    [Fact]
    public void LeaderboardAndAchievementsShow()
    {
        // Visits the game-over scene before returning to the menu, so the leaderboard shows a
        // posted best score.
        Game.Open("GameOverScene");
        Game.Open("StartScene");
        GameObject menu = Find("StartScreen");
        menu.SendMessage("startRunning");
        menu.SendMessage("showLeaderboard");
        menu.SendMessage("showAchievements");
        Assert.Contains(Host.log, line => line.StartsWith("Google Play leaderboard LEADERBOARD_ID_PLACEHOLDER: best"));
        Assert.True(Logged("Google Play achievement ACHIEVEMENT_ID_PLACEHOLDER: 100"));
    }

    [Fact]
    public void ExitQuits()
    {
        // Both quit paths are counted: `exitGame` and the exit button each log "quit", giving 2.
        Do("StartScreen exitGame");
        Assert.True(Host.quit);
        Do("ExitButton OnMouseDown");
        Assert.True(Logged("Game Exit"));
        Assert.Equal(2, Host.log.Count(line => line == "quit"));
    }

    [Fact]
    public void TitleThenRun()
    {
        // Before `runPressed`, the title stays high and the player is still. After it, the title
        // drops below 0 within 28 frames. Thirty more frames slide the settings to x 440, hide the
        // dancer and set run speed 5 with ground at -4.
        Do("StartScreen startRunning", "15");
        Assert.True(Get<Renderer>("DancingYaka").enabled);
        Assert.True(Find("Title").transform.position.y > 380);
        Assert.Equal(0, Player.velocity.x);
        Do("GameManager runPressed", "28");
        Assert.False(Get<Image>("Title").enabled);
        Assert.True(Find("Title").transform.position.y < 0);
        Do("30");
        Assert.Equal(440, Find("Settings").transform.position.x, 1);
        Assert.False(Get<Renderer>("DancingYaka").enabled);
        Assert.Equal(5, Player.velocity.x);
        Assert.Equal(-4, Get<Rigidbody2D>("ground").velocity.x);
    }

    [Fact]
    public void PauseAndResume()
    {
        StartRun();
        // Escape toggles pause, and a frame must pass before it applies.
        Do("key Escape", "1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Get<Canvas>("PauseCanvas").enabled && AudioListener.pause);
        Do("key Escape", "1");
        Assert.False(Get<Canvas>("PauseCanvas").enabled || AudioListener.pause);
        Do("Pause ToggleGamePause");
        Assert.True(Time.timeScale == 0 && AudioListener.volume == 0 && Find("PauseMenu") != null);
        // Toggle count: the toggle above pauses, these two unpause then pause again, and loading
        // StartScene still restores time scale and volume to 1.
        Do("Pause ToggleGamePause", "Pause ToggleGamePause", "Pause LoadLevel StartScene");
        Assert.True(Time.timeScale == 1 && AudioListener.volume == 1 && Logged("scene: StartScene"));
    }

    [Fact]
    public void TouchWhilePausedDoesNothing()
    {
        StartRun();
        // The touch falls between pausing and resuming, and it leaves no vertical speed behind.
        Do("key Escape", "touch 400 240", "key Escape", "1");
        Assert.Equal(0, Player.velocity.y);
    }

    [Fact]
    public void Controls()
    {
        StartRun();
        // Ducking halves the collider to a height of 0.5, and right arrow raises the speed from 5
        // to 9.
        Do("key DownArrow");
        Assert.Equal(0.5f, Get<BoxCollider2D>("YakaPlayer").size.y);
        Do("key RightArrow", "1");
        Assert.Equal(9, Player.velocity.x);
        // `Land` waits for speed to drop back to 5, so each boost below shows its own rise to 9.
        Land();
        Do("BoostButton OnMouseDown");
        Assert.True(Player.velocity.x == 9 && Logged("audio: YakaNos"));
        Land();
        // A swipe from x 300 to x 500 is a rightward swipe and counts as a boost.
        Do("touch 300 240 500 240", "1");
        Assert.True(Player.velocity.x == 9 && Logged("audio: Nos"));
        // Each jump input is tried from solid ground. The input name is the assertion message, so
        // a failure names the input.
        foreach (string jump in new[] { "key UpArrow", "button Fire1", "JumpButton OnMouseDown", "touch 400 240" })
        {
            Land();
            Do(jump, "1");
            Assert.True(Player.velocity.y > 6, jump);
        }
        Assert.True(Logged("audio: YakaJump") && Logged("audio: Jump"));
    }

    /// <summary>Until the player stands at its run speed, with no water within a jump ahead.</summary>
    static void Land() => RunUntil(() => Player.velocity.y == 0 && Player.velocity.x == 5 && !WaterAhead(1.5f, 8));

    [Fact]
    public void NoJumpInTheAirNorOnALeftSwipe()
    {
        StartRun();
        // A leftward swipe, from 500 to 300, must not jump.
        Do("touch 500 240 300 240", "1");
        Assert.Equal(0, Player.velocity.y);
        // The second press comes 20 frames into the first jump. Vertical speed below 6 shows it
        // did not launch again.
        Do("key UpArrow", "20", "key UpArrow");
        Assert.True(Player.velocity.y < 6);
    }

    [Fact]
    public void EndlessWorld()
    {
        StartRun();
        // At x 80, ground spawned at x 20 has been removed and new ground or water lies past 85.
        RunUntil(() => Player.position.x > 80);
        Assert.DoesNotContain(Host.objects, o => o.name == "Ground(Clone)" && o.transform.position.x == 20);
        Assert.Contains(Host.objects, o => o.name is "Ground(Clone)" or "Water(Clone)" && o.transform.position.x > 85);
        Assert.Contains(Host.objects, o => o.name == "Background(Clone)" && o.transform.position.x > 70);
        // The camera leads the player by 5 units, while the clouds stay level with the player.
        Assert.Equal(Player.position.x + 5, Find("Main Camera").transform.position.x, 1);
        Assert.Equal(Player.position.x, Find("Clouds").transform.position.x, 1);
        Assert.True(Find("Hills").transform.position.x > 30);
        Assert.True(Find("Fence").transform.position.x < -5);
        Assert.InRange(Find("ground").transform.position.x, -10, 0);
        Assert.NotEqual(0, Find("Circle").transform.eulerAngles.z);
        Assert.Null(Find("StartingBackground"));
        Assert.Null(Find("Polla"));
        Assert.DoesNotContain(Host.objects, o => o.name == "Obstacle(Clone)" && o.transform.position.x < 0);
    }

    [Fact]
    public void ObstaclesAndFireballs()
    {
        StartRun();
        RunUntil(() => Find("Obstacle(Clone)") != null);
        // Obstacles scroll left at -4, the same as the ground in `TitleThenRun`.
        Assert.Equal(-4, Get<obstacleMove>("Obstacle(Clone)").velocity.x);
        RunUntil(() => Logged("Fireball Destroyed!"));
    }

    [Fact]
    public void CoinsScore()
    {
        StartRun();
        // Reaching a score of 10 also swaps the background sprite to "Evening".
        RunUntil(() => Text("ScoreText") == "10");
        Assert.Equal("Evening", Get<SpriteRenderer>("background").sprite.name);
        Assert.True(Logged("audio: CoinPick"));
        Assert.True(Find("CoinPickup(Clone)") != null || Find("CoinPickup2(Clone)") != null);
    }

    [Fact]
    public void ChicksAreSaved()
    {
        StartRun();
        RunUntil(() => PlayerPrefs.GetInt("chicks") == 1);
        // One extra frame lets the chick counter text catch up with the saved pref.
        Do("1");
        Assert.Equal("1", Text("ChickText"));
        Assert.True(Logged("audio: ChickPick") && Logged("Google Play: 1 steps of ACHIEVEMENT_ID_CHICK_COLLECTOR"));
    }

    [Fact]
    public void SpikesAndWaterKill()
    {
        StartRun();
        // With jumping off, the run ends in water. The restarted run jumps gaps, so it lasts until
        // a spike kills it.
        RunUntil(() => Logged("scene: GameOverScene"), jumpWater: false);
        Assert.True(Logged("Yaka killed by water") && Logged("audio: Splash"));
        Do("Pause LoadLevel MainGameScene", "GameManager runPressed");
        RunUntil(() => Logged("Yaka killed by spike"));
        Assert.True(Logged("audio: SpikeHit"));
    }

    [Fact]
    public void TrailBreaksSpikes()
    {
        PlayerPrefs.SetInt("spike_pickup", 1);
        StartRun();
        // Starting a run uses up the stored spike pickup.
        Assert.Equal(0, PlayerPrefs.GetInt("spike_pickup"));
        RunUntil(() => Find("Spike(Clone)") != null);
        Vector3 spike = Find("Spike(Clone)").transform.position - Find("Main Camera").transform.position;
        // Turns the spike's offset from the camera into screen pixels: 48 per unit around the
        // point 400,240. A spike 2 units right and 1 below the camera gives a click at 496,192.
        Do($"mouse {400 + spike.x * 48} {240 + spike.y * 48}", "1");
        Assert.Null(Find("Spike(Clone)"));
        Do("20");
        // Twenty frames after the break, another spike is present.
        Assert.NotNull(Find("Spike(Clone)"));
        Assert.True(Logged("audio: SpikeBreak") && Logged("Google Play: 1 steps of ACHIEVEMENT_ID_SPIKE_DESTROYER"));
    }

    [Fact]
    public void TrailNeedsThePowerUp()
    {
        StartRun();
        Do("mouse 400 240", "1");
        // Without the pickup, the click leaves the trail parked at y -20.
        Assert.Equal(-20, Find("TouchTrail").transform.position.y);
    }

    [Fact]
    public void GameOver()
    {
        StartRun();
        RunUntil(() => Logged("scene: GameOverScene"), jumpWater: false);
        // Sixty frames let the game-over scene set its texts. Since this test sets no higher best,
        // the run score becomes the high score.
        Do("60");
        int score = PlayerPrefs.GetInt("CurrentScore");
        Assert.True(score > 0);
        Assert.Equal(score.ToString(), Text("Score"));
        Assert.Equal(score, PlayerPrefs.GetInt("HighScore"));
        Assert.True(Get<Image>("NewHighScore").enabled && Logged("fire") && Logged("Score posted: True"));
        Assert.NotEqual(0, Find("NewHighScore").transform.eulerAngles.z);
        Do("EndGame shareScore");
        Assert.True(Logged("Score shared"));
        Do("Pause LoadLevel StartScene");
        Assert.True(Logged("scene: StartScene"));
    }

    [Fact]
    public void NoNewHighScore()
    {
        // A stored best of 1000 is kept, and the muted sound pref stops the splash from playing.
        PlayerPrefs.SetInt("HighScore", 1000);
        PlayerPrefs.SetString("SoundMute", "mute");
        StartRun();
        RunUntil(() => Logged("scene: GameOverScene"), jumpWater: false);
        Do("60");
        Assert.Equal(1000, PlayerPrefs.GetInt("HighScore"));
        Assert.False(Get<Image>("NewHighScore").enabled || Logged("fire") || Logged("audio: Splash"));
    }
}
