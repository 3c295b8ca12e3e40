/*
 * Drives the game through the host's text commands and checks one behaviour per test. The
 * constructor resets the engine's static state, rebuilds the scenes and presses Play, so each test
 * starts in the level with console output captured. At moves the ball directly and runs one frame
 * so the game reacts to the new place. A frame is 0.02 seconds at normal speed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: these tests run one after another.
public class GameTests
{
    readonly StringWriter printed = new();

    /// <summary>
    /// timeScale and the SoundBack instance are static and would otherwise carry over from the
    /// previous test; Engine.Start clears every object. PlayerPrefs are not cleared, so tests that
    /// read the best score set it first.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(printed);
        Time.timeScale = 1;
        SoundBack.instance = null;
        Engine.Start(Program.Menu, Program.Level);
        Do("press Play");
    }

    static void Do(params string[] commands) => Array.ForEach(commands, Program.Do);
    static GameObject Player => GameObject.FindGameObjectWithTag("Player");
    /// <summary>
    /// The first component of that type in creation order; throws if none exists.
    /// </summary>
    static T Find<T>() => Engine.Objects.Select(g => g.GetComponent<T>()).First(c => c != null);
    static bool Shown(string name) => Program.Named(name).activeInHierarchy;

    static void At(float x, float y)
    {
        Player.transform.position = new Vector3(x, y);
        Do("run 1");
    }

    [Fact]
    public void Menu()
    {
        PlayerPrefs.SetInt("BestScore", 7);
        Do("press MainMenu");
        var menu = Find<MenuCanvas>();
        menu.AllButton.SetActive(false);
        Do("press RateUs", "key escape");
        // With the buttons hidden, Escape must not quit; the best score shown is the value stored
        // above.
        Assert.True(menu.BestScore.text == "Best  7" && !Application.hasQuit && $"{printed}".Contains("Open URL https://"));
        menu.AllButton.SetActive(true);
        Do("key escape", "press Play");
        Assert.True(Application.hasQuit && Player != null);
    }

    [Fact]
    public void LevelButtons()
    {
        Do("press Pause");
        Assert.Equal(0, Time.timeScale);
        Do("press Resume");
        Assert.Equal(1, Time.timeScale);
        var ball = Player;
        Do("press Retry");
        Assert.NotSame(ball, Player);
        Do("press Pause", "press MainMenu");
        Assert.True(Time.timeScale == 1 && Find<MenuCanvas>() != null);
    }

    [Fact]
    public void Screenshots()
    {
        Do("key s", "key s");
        Assert.Matches("ScreenShot0.png\\s+Screenshot ScreenShot1.png", $"{printed}");
    }

    [Fact]
    public void TapSwitchesTheWay()
    {
        // The centre of the screen maps to the camera's own position.
        Do("down 540 960", "run 1");
        var move = Find<MouseInput>();
        Assert.True(move.right && move.GetComponent<AudioSource>().isPlaying && Find<PlateRotate>().RotateSpeed == -200);
        Do("down 540 960", "run 1");
        Assert.True(!move.right && Find<PlateRotate>().RotateSpeed == 200);
    }

    [Fact]
    public void TapPushesOncePerWait()
    {
        // These points lie 1.875 world units right and about 2.29 left of the camera.
        Do("down 900 960");
        var body = Player.GetComponent<Rigidbody2D>();
        var up = body.velocity.y;
        Do("down 100 960");
        Assert.True(body.velocity.x > 1 && body.velocity.y < up);
        // 50 frames let 50 × 0.02 = 1 second pass, the waittime set in Level, before the third
        // tap.
        Do("run 50", "down 100 960");
        Assert.True(body.velocity.y > 3);
    }

    [Fact]
    public void HoldingSlows()
    {
        Do("down 540 960", "run 1");
        var body = Player.GetComponent<Rigidbody2D>();
        Assert.Equal(4, body.drag);
        Do("up", "run 1");
        Assert.Equal(2, body.drag);
    }

    [Fact]
    public void SidesWrap()
    {
        // 3 and -3 lie past MaxPos 2.8 and MinPos -2.8, and the ball comes back on the opposite
        // side.
        At(3, 0);
        Assert.Equal(-2.8f, Player.transform.position.x);
        At(-3, 0);
        Assert.Equal(2.8f, Player.transform.position.x);
    }

    [Fact]
    public void WallEndsTheRun()
    {
        var ball = Player;
        // (-1.5, 9) is the left wall of the first Stretch copy, 6 above its base at y 3.
        At(-1.5f, 9);
        Assert.True(Shown("GameOverPanel") && !ball.activeInHierarchy && Time.timeScale == 0);
    }

    [Fact]
    public void PowerShields()
    {
        var item = GameObject.Instantiate(Program.Named("Power"));
        Do("run 1");
        Assert.True(Shown("Shield") && !Engine.Objects.Contains(item));
        var spots = Enumerable.Range(0, 10).Select(i => GameObject.Instantiate(Program.Named("PowerSpot"))).ToList();
        At(-1.5f, 9);
        // 200 frames are 4 seconds; the shield still shows then but is gone after 60 more frames,
        // 1.2 seconds.
        Do("run 200");
        Assert.True(Player.activeInHierarchy && Shown("Shield") && spots.All(s => s.GetComponentInChildren<Collider2D>() == null));
        Do("run 60");
        Assert.False(Shown("Shield"));
    }

    [Fact]
    public void BackgroundPauses()
    {
        Do("pause");
        Assert.True(Shown("PausePanel") && Time.timeScale == 0);
    }

    [Fact]
    public void Score()
    {
        PlayerPrefs.SetInt("BestScore", 0);
        // Each pair is a height and the move speed expected after reaching it; the last, falling
        // back to 10, checks that the speed does not drop again.
        foreach (var (y, speed) in new[] { (99, 4.5f), (249, 5.5f), (449, 6.5f), (10, 6.5f) })
        {
            At(0, y);
            Assert.Equal(speed, Find<MouseInput>().MoveSpeed);
        }
        var score = Find<Score>();
        Assert.Equal("Score 12 Your Score   12 Best Score   451", $"{score.ScoreText.text} {score.YourScore.text} {score.BestScore.text}");
    }

    [Fact]
    public void CameraClimbsAndFallRestarts()
    {
        Do("run 100");
        var ball = Player;
        var view = Camera.main.transform.position.y;
        Ball.StartPower = true;
        At(0, view - 6);
        Do("run 1");
        Assert.True(view > 3 && ball != Player && !Ball.StartPower);
    }

    [Fact]
    public void EndlessLevel()
    {
        // (-2.5, 21) is 2.5 from the first copy's End at (0, 21), inside the summed radii 3 + 0.5;
        // stepping down to 0 in between ends the contact, so the second visit is a new
        // OnTriggerEnter2D.
        At(-2.5f, 21);
        At(-2.5f, 0);
        At(-2.5f, 21);
        var made = Engine.Objects.Last(g => g.name == "Stretch");
        Assert.True(Engine.Objects.Count(g => g.name == "Stretch") == 3 && made.transform.position.y == 21);
        Do("run 500");
        Assert.DoesNotContain(made, Engine.Objects);
    }

    [Fact]
    public void TrailDots()
    {
        Do("run 30");
        var dots = Find<CreateDot>().DotPrefab;
        Assert.True(dots.All(d => d.activeInHierarchy) && dots[0].transform.position.y == Player.transform.position.y);
    }

    [Fact]
    public void BackgroundColour()
    {
        Do("run 1");
        Assert.Contains(Camera.main.backgroundColor, Find<GraphicSetting>().BackColor);
    }

    [Fact]
    public void OneMusic()
    {
        Do("press MainMenu", "run 1");
        var music = SoundBack.instance;
        Assert.True(Engine.Objects.Count(g => g.name == "Music") == 1 && music.gameObject == Program.Named("Music") && music.BackAudioSource.isPlaying);
    }
}
