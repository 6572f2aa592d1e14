// The start: does the Unity host's part. Builds the scenes as Unity would read them from its scene files, loads
// "home" and runs frames on commands read from standard input (README.md).
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Made in Start while no scene is building, so neither is live and Find never sees them; the
    /// game scene hands them to its scripts.
    /// </summary>
    static GameObject playerPrefab, buzzPrefab;

    /// <summary>
    /// Home is loaded before any command is read; each input line then runs as one command until
    /// input ends.
    /// </summary>
    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;) Run(line);
    }

    /// <summary>
    /// Home reads the screen size, so it is set first. LoadScene only queues home, and the Frame
    /// call builds it. Calling Start again, as each test does, reloads home in Single mode and
    /// destroys whatever was live.
    /// </summary>
    public static void Start()
    {
        Screen.width = 1080;
        Screen.height = 1920;
        buzzPrefab = new GameObject("Buzz", typeof(AudioSource));
        buzzPrefab.GetComponent<AudioSource>().clip = new AudioClip { length = 0.5f };
        playerPrefab = new GameObject("Player", typeof(Rigidbody), typeof(Collider), typeof(Light), typeof(Player), typeof(CharacterMove));
        playerPrefab.GetComponent<Player>().lightObject = playerPrefab.GetComponent<Light>();
        Engine.scenes["home"] = Home;
        Engine.scenes["game"] = Game;
        SceneManager.LoadScene("home");
        Engine.Frame();
    }

    static void Home()
    {
        var canvas = Ui("Canvas", null);
        // Children keep a zero local position, so they all start at the canvas centre, (540, 960).
        canvas.localPosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        canvas.sizeDelta = new Vector2(Screen.width, Screen.height);
        var startButton = Ui("StartButton", canvas, typeof(StartButton), typeof(MoveUI)).GetComponent<StartButton>();
        var rule = Ui("GameRule", canvas, typeof(MoveUI));
        rule.sizeDelta = canvas.sizeDelta;
        startButton.gamerule = rule;
        var page2 = Ui("HowToPlay2", rule, typeof(HowToPlay2)).GetComponent<HowToPlay2>();
        Ui("HowToPlay1", rule, typeof(HowToPlay1), typeof(MoveUI)).GetComponent<HowToPlay1>().startButton = startButton;
        var soundButton = Ui("RuleSoundButton", rule, typeof(Image), typeof(Button), typeof(AudioSource), typeof(RuleSoundButton));
        soundButton.GetComponent<Button>().image = soundButton.GetComponent<Image>();
        var voice = soundButton.GetComponent<AudioSource>();
        // Left silent at load; RuleSoundButton and HowToPlay2 share this voice, whose 3-second
        // clip lasts 180 frames of unscaled time.
        voice.playOnAwake = false;
        voice.clip = new AudioClip { length = 3 };
        var rules = soundButton.GetComponent<RuleSoundButton>();
        rules.audioSource = page2.audioSource = voice;
        rules.playing = new Sprite { name = "playing" };
        rules.played = new Sprite { name = "played" };
        page2.scene = "game";
    }

    static RectTransform Ui(string name, Transform parent, params Type[] components)
    {
        // RectTransform goes first so the constructor makes it the transform; parent is set after,
        // leaving localPosition at zero.
        var rt = (RectTransform)new GameObject(name, components.Prepend(typeof(RectTransform)).ToArray()).transform;
        rt.parent = parent;
        return rt;
    }

    static void Game()
    {
        new GameObject("Main Camera", typeof(Camera));
        var overlay = new GameObject("Gameover", typeof(Image)).GetComponent<Image>();
        overlay.color = new Color(0, 0, 0, 0);
        var door = new GameObject("Door", typeof(Animator));
        door.transform.position = new Vector3(0, 0, 11);
        // Unit boxes meet a unit-sized body within 1 unit on every axis. The goal trigger at z 10
        // is entered past z 9, and the solid wall at x 3 keeps the body at x 2 or less.
        var goal = Box("Goal", new Vector3(0, 0, 10), true, typeof(CheckPoint)).GetComponent<CheckPoint>();
        goal.Door = door.GetComponent<Animator>();
        Box("Wall", new Vector3(3, 0, 0), false, typeof(Wall)).GetComponent<Wall>().SoundPrefab = buzzPrefab;
        Box("DamagePoint", new Vector3(-3, 0, 0), true, typeof(DamagePoint));
        Box("Ceil", new Vector3(0, 0, -3), true, typeof(Animator), typeof(CeilTrigger));
        var system = new GameObject("GameSystem", typeof(AudioSource), typeof(GameSystem));
        Sound(system, 2, false);
        var game = system.GetComponent<GameSystem>();
        game.Player = playerPrefab;
        game.gameover = overlay;
        game.StartPoint = new GameObject("StartPoint").transform;
        game.EndPoint = goal;
        game.stat = GameSystem.Stat.Playing;
        // Looping, so once enabled it plays until stopped or disabled.
        Sound(new GameObject("FootButton", typeof(AudioSource), typeof(FootButton)), 0.5f, true);
        new GameObject("HomeButton", typeof(ChangeScene)).GetComponent<ChangeScene>().scene = "home";
    }

    /// <summary>
    /// Collider goes first so GetComponent&lt;Collider&gt; returns the box.
    /// </summary>
    static Collider Box(string name, Vector3 position, bool trigger, params Type[] components)
    {
        var box = new GameObject(name, components.Prepend(typeof(Collider)).ToArray()).GetComponent<Collider>();
        box.transform.position = position;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Disabled before the scene's Awake, so no OnEnable is sent and the clip stays silent;
    /// enabling it later sends OnEnable, which plays it because playOnAwake stays true.
    /// </summary>
    static void Sound(GameObject source, float length, bool loop)
    {
        var audio = source.GetComponent<AudioSource>();
        audio.enabled = false;
        audio.loop = loop;
        audio.clip = new AudioClip { length = length };
    }

    public static GameObject Find(string name) => Engine.live.FirstOrDefault(g => g.name == name);

    public static void Run(string line)
    {
        // An empty line or an unknown first word matches no case and does nothing.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var target = word.Length > 1 ? Find(word[1]) : null;
        switch (word.FirstOrDefault())
        {
            // The guard covers all four commands: a name that matches no live object prints a
            // message instead of sending.
            case "click" or "down" or "up" or "send" when target == null:
                Console.WriteLine("no object named " + word[1]);
                break;
            case "click":
                // A click is down, up, then click, each sent to every MonoBehaviour on the target.
                Run("down " + word[1]);
                Run("up " + word[1]);
                target.SendMessage("OnPointerClick", new PointerEventData());
                break;
            case "down":
                target.SendMessage("OnPointerDown", new PointerEventData());
                break;
            case "up":
                target.SendMessage("OnPointerUp", new PointerEventData());
                break;
            case "send":
                target.SendMessage(word[2]);
                break;
            case "gyro":
                // Invariant culture parses the decimal point the same under any locale; the
                // numbers are x, y, z and w in that order.
                var q = word.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                Input.gyro.attitude = new Quaternion(q[0], q[1], q[2], q[3]);
                break;
            case "frames":
                for (var n = int.Parse(word[1]); n > 0; n--) Engine.Frame();
                break;
            case "show":
                Show();
                break;
        }
    }

    static void Show()
    {
        // OnGUI goes out over a copy of the live list; the listing after it skips each object's
        // first component, its Transform.
        foreach (var g in Engine.live.ToList()) g.SendMessage("OnGUI");
        Console.WriteLine($"scenes: {string.Join(", ", Engine.loaded)}; time {Time.time:F2}; timeScale {Time.timeScale}");
        foreach (var g in Engine.live)
            Console.WriteLine($"{g.name} {g.transform.position} {g.transform.rotation.eulerAngles}: {string.Join("; ", g.GetComponents<Component>().Skip(1))}");
    }
}
