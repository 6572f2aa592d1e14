/*
 * Drives the game with the same commands Program reads from standard input, then checks positions,
 * sounds, scenes and printed text. All engine state is static. The constructor's Program.Start
 * reloads home before each test, but Time and the gyro attitude carry over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One engine for the whole process: the tests share one class, so they never run side by side.
public class GameTests
{
    /// <summary>
    /// Gyro commands named for the way each turns the player; with Ahead the camera's rotation
    /// reads zero, as TheGyroTurnsTheCamera checks.
    /// </summary>
    const string Ahead = "gyro 0.7071 0 0 0.7071", Right = "gyro -0.5 0.5 0.5 -0.5", Left = "gyro 0.5 0.5 0.5 0.5", Back = "gyro 0 0.7071 0.7071 0";

    public GameTests() => Program.Start();

    /// <summary>
    /// Points Console at a fresh writer and returns only what these lines printed; output stays
    /// redirected afterwards.
    /// </summary>
    static string Run(params string[] lines)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (var line in lines) Program.Run(line);
        return output.ToString();
    }

    static T Get<T>(string name) => Program.Find(name).GetComponent<T>();
    static Vector3 Position(string name) => Program.Find(name).transform.position;
    static Vector3 Rotation(string name) => Program.Find(name).transform.rotation.eulerAngles;
    /// <summary>
    /// By the end of the first frame the game is loaded and started; the second frame gives it an
    /// Update.
    /// </summary>
    static void Play() => Run("click HowToPlay2", "frames 2");

    [Fact]
    public void StartButtonDropsTheRulesIntoViewOnce()
    {
        Run("click StartButton", "frames 50");
        Assert.Equal(960, Position("HowToPlay1").y, 0.01);
        Run("click StartButton", "frames 50");
        Assert.Equal(960, Position("HowToPlay2").y, 0.01);
    }

    [Fact]
    public void HowToPlay1SlidesPage1AndTheStartButtonRight()
    {
        Run("click HowToPlay1", "frames 30");
        Assert.Equal(540 + 1080, Position("HowToPlay1").x, 0.01);
        Assert.Equal(540 + 1080, Position("StartButton").x, 0.01);
    }

    [Fact]
    public void RuleSoundButtonPlaysAndStopsTheVoice()
    {
        var image = Get<Image>("RuleSoundButton");
        var voice = Get<AudioSource>("RuleSoundButton");
        Run("click RuleSoundButton", "frames 10");
        Assert.Equal(("playing", true), (image.sprite.name, voice.isPlaying));
        Run("click RuleSoundButton");
        Assert.Equal(("played", false), (image.sprite.name, voice.isPlaying));
        // 185 frames outlast the clip's 180, so the voice has ended and the sprite must read
        // played either way.
        Run("click RuleSoundButton", "frames 185");
        Assert.Equal(("played", false), (image.sprite.name, voice.isPlaying));
    }

    [Fact]
    public void HowToPlay2LoadsTheGameOnlyWhenTheVoiceIsSilent()
    {
        // The voice the click started is still playing, so no load happens. After 181 frames it is
        // past its 180 and silent, so the next click loads the game.
        Run("click RuleSoundButton", "click HowToPlay2", "frames 1");
        Assert.Equal(["home"], Engine.loaded);
        Run("frames 180", "click HowToPlay2", "frames 1");
        Assert.Equal(["game"], Engine.loaded);
    }

    [Fact]
    public void HomeButtonLeavesTheGameForHome()
    {
        Play();
        Run("click HomeButton", "frames 1");
        Assert.Equal(["home"], Engine.loaded);
    }

    [Fact]
    public void MoveSlidesByOneScreen()
    {
        Run("send StartButton Move", "frames 80");
        Assert.Equal("(1620.00, 2880.00, 0.00)", Position("StartButton").ToString());
    }

    [Fact]
    public void TheGameSpawnsThePlayerUnderTheCameraAndKeepsOneGameSystem()
    {
        Play();
        Assert.Equal(GameSystem.Stat.Playing, GameSystem.ins.stat);
        Assert.Equal("(0.00, 0.00, 0.00)", Position("Player(Clone)").ToString());
        Assert.Equal("(0.00, 1.00, 0.00)", Position("Main Camera").ToString());
        // A second, additive load adds another GameSystem and FootButton; the asserts need the
        // game's scripts to leave one of each.
        SceneManager.LoadScene("game", LoadSceneMode.Additive);
        Run("frames 1");
        Assert.Single(Engine.live, g => g.name == "GameSystem");
        Assert.Single(Engine.live, g => g.name == "FootButton");
    }

    [Fact]
    public void TheGyroTurnsTheCamera()
    {
        Play();
        var output = Run(Ahead, "frames 1", "show");
        Assert.Equal("(0.00, 0.00, 0.00)", Rotation("Main Camera").ToString());
        Assert.Contains("Orientation: Portrait\ninput.gyro.attitude: (0.70710, 0.00000, 0.00000, 0.70710)\niphone width/font: 1080 : 27\n", output);
        Assert.Equal((false, CursorLockMode.Locked), (Cursor.visible, Cursor.lockState));
    }

    [Fact]
    public void HoldingTheFootButtonWalksAlongTheCamerasYaw()
    {
        Play();
        // Twenty frames held and twenty released move the player 2 along z. Ten frames turned
        // right then move it 1 along x, so it walks only while the button is held.
        Run(Ahead, "frames 1", "down FootButton", "frames 20");
        Assert.True(Get<AudioSource>("FootButton").isPlaying);
        Run("up FootButton", "frames 20");
        Assert.Equal(2, Position("Player(Clone)").z, 0.01);
        Assert.False(Get<AudioSource>("FootButton").isPlaying);
        Run(Right, "frames 1", "down FootButton", "frames 10");
        Assert.Equal(1, Position("Player(Clone)").x, 0.01);
        Assert.Equal(90, Rotation("Player(Clone)").y, 0.01);
    }

    [Fact]
    public void TheLanternFlickersBetweenOneAndTwo()
    {
        Play();
        var light = Get<Light>("Player(Clone)");
        var seen = new HashSet<float>();
        for (var i = 0; i < 400; i++, Run("frames 1")) seen.Add(light.intensity);
        Assert.Equal([1f, 2f], seen.Order());
        Assert.Equal(15, light.range);
    }

    [Fact]
    public void BumpingAWallShakesAtMostOnceASecond()
    {
        Play();
        // The wall at x 3 stops the body near x 2. The buzz appears at 2.5, the wall box's face
        // half a unit from its centre, and a second bump within 8 frames prints nothing.
        Assert.Equal("Shake\n(the phone vibrates)\n", Run(Right, "frames 1", "down FootButton", "frames 30"));
        Assert.Equal(2, Position("Player(Clone)").x, 0.1);
        Assert.Equal("(2.50, 0.00, 0.00)", Position("Buzz(Clone)").ToString());
        Assert.Empty(Run(Left, "frames 3", Right, "frames 5"));
    }

    [Fact]
    public void TheGoalOpensTheDoorAndWins()
    {
        Play();
        // The body passes z 9 and meets the goal well within 95 frames.
        Run(Ahead, "frames 1", "down FootButton", "frames 95");
        Assert.Contains("Next=True", Get<Animator>("Door").ToString());
        Assert.Equal((GameSystem.Stat.GoodEnd, 0f), (GameSystem.ins.stat, Time.timeScale));
        Run("frames 20");
        Assert.Equal("RGBA(0.000, 1.000, 0.000, 1.000)", Get<Image>("Gameover").color.ToString());
        Run("frames 100");
        Assert.Equal(["home"], Engine.loaded);
    }

    [Theory]
    [InlineData(Left, false)]
    [InlineData(Back, true)]
    public void DamageAndTheCeilingTrapLose(string turn, bool ceilingFalls)
    {
        Play();
        // Left heads for the damage trigger at x -3 and Back for the ceiling trigger at z -3; each
        // is met once the body is 2 units out.
        Run(turn, "frames 1", "down FootButton", "frames 50");
        Assert.Equal(GameSystem.Stat.BadEnd, GameSystem.ins.stat);
        Assert.Equal(ceilingFalls, Get<Animator>("Ceil").ToString().Contains("Next=True"));
        Assert.Equal("RGBA(1.000, 0.000, 0.000, 1.000)", Get<Image>("Gameover").color.ToString());
        Run("frames 100");
        Assert.Equal(["home"], Engine.loaded);
    }

    [Fact]
    public void ASecondGameStartsFresh()
    {
        Play();
        // 150 frames let the lost game return home. The second game then moves 1 in 10 frames, the
        // same pace as the first.
        Run(Left, "frames 1", "down FootButton", "frames 150");
        Play();
        Assert.Equal((GameSystem.Stat.Playing, 1f), (GameSystem.ins.stat, Time.timeScale));
        Run(Ahead, "frames 1", "down FootButton", "frames 10");
        Assert.Equal(1, Position("Player(Clone)").z, 0.01);
    }
}
