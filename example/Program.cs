// The start: does the engine's part, turning commands into frames, clicks, presses and contacts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the two levels for the stub engine and drives them from text; Boot must run before
/// Command or Status, since both search Engine.objects.
/// </summary>
public class Program
{
    public static void Main()
    {
        Boot();
        Console.WriteLine(Status());
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Command(line));
    }

    public static void Boot()
    {
        // Index 0 is the boot screen and index 1 the game; the array must be set first, because
        // LoadLevel looks the level up by index and runs its builder.
        Engine.levels = new (string, Action)[] { ("Boot", BuildBoot), ("Game", BuildGame) };
        Application.LoadLevel(0);
    }

    static void BuildBoot()
    {
        new GameObject("BootScreen").AddComponent<BootScreen>();
        BuildMusic();
    }

    static void BuildMusic()
    {
        var music = new GameObject("Music", "Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicLooper>();
    }

    static void BuildGame()
    {
        // Both levels build a Music object; the tests expect a single Music-tagged object once the
        // game has loaded from Boot.
        BuildMusic();
        var ball = Make("Ball", "Ball");
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<AudioSource>();
        // PopBall is built as a prefab: kept out of Engine.objects, it gets no frames and Find
        // can't see it until it is instantiated.
        ball.AddComponent<BallController>().PopBall = Make("PopBall", "Untagged", true);
        Make("Camera").AddComponent<SmoothFollow2D>().target = ball.transform;
        var spawner = Make("Spawner").AddComponent<SpawnCourse>();
        spawner.Section = new[] { Make("SectionA", "Untagged", true), Make("SectionB", "Untagged", true) };
        spawner.AmountOfSections = 2;
        // KillBehind is added to the prefabs, so every section spawned from them carries it, and
        // Sections counts live sections by it.
        foreach (var section in spawner.Section)
            section.AddComponent<KillBehind>();
        var trap = Make("FallSpike").AddComponent<FallSpike>();
        trap.Spikes = new[] { Make("FallingSpike", "Spike"), Make("FallingSpike", "Spike"), Make("FallingSpike", "Spike") };
        trap.NumberOfSpikes = 3;
        // Spikes start kinematic; Status counts each non-kinematic one as fallen.
        foreach (var spike in trap.Spikes)
            spike.AddComponent<Rigidbody2D>().isKinematic = true;
        // Each obstacle's tag equals its name, so touch NAME finds it by name while the game
        // scripts can tell it by tag.
        foreach (var name in new[] { "Ground", "Spike", "BallKiller", "SpawnNext", "KillWall" })
            Make(name, name);
        var manager = Make("InGameManager").AddComponent<InGameManager>();
        manager.Score = (manager.ScoreObj = Ui("Score", false)).AddComponent<Text>();
        manager.FinalScore = (manager.FinalScoreObj = Ui("FinalScore", false)).AddComponent<Text>();
        manager.BestScore = (manager.BestScoreObj = Ui("BestScore", false)).AddComponent<Text>();
        // Only Title and Play start shown, giving the title screen that the tests read as [Title,
        // Play].
        manager.TitleImage = Ui("Title", true);
        manager.GameOverImage = Ui("GameOver", false);
        manager.ShareButton = Ui("Share", false);
        (manager.RateButton = Ui("Rate", false)).AddComponent<Rate>();
        manager.PlayButton = Ui("Play", true);
        manager.RestartButton = Ui("Restart", false);
    }

    /// <summary>
    /// Every object made here gets a Collider2D, which Engine.Contact passes as the other party to
    /// OnTriggerEnter2D.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", bool prefab = false) => new GameObject(name, tag, prefab).AddComponent<Collider2D>().gameObject;

    static GameObject Ui(string name, bool shown) => new GameObject(name, "UI") { activeSelf = shown };

    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    public static GameObject[] Sections() => Engine.objects.Where(o => o.GetComponent<KillBehind>() != null).ToArray();

    public static string Command(string line)
    {
        // Appending an empty word makes words[1] exist for one-word commands; a bare wait then
        // fails to parse and falls to the help text.
        var words = line.Trim().Split(' ').Append("").ToArray();
        var manager = Find("InGameManager")?.GetComponent<InGameManager>();
        int frames = 1;
        switch (words[0])
        {
            case "wait" when float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                // With deltaTime at 0.02, wait 3.4 steps 170 frames.
                frames = (int)Math.Round(seconds / Time.deltaTime);
                break;
            case "click":
                Input.mouseButton = true;
                break;
            case "play":
                manager?.PlayButtonClick();
                break;
            case "restart":
                manager?.RestartButtonClick();
                break;
            case "rate":
                Find("Rate")?.GetComponent<Rate>().OnMouseDown();
                break;
            case "touch" when Find("Ball") != null && Find(words[1]) != null:
                Engine.Contact(Find("Ball"), Find(words[1]));
                break;
            case "sweep" when Sections().Any():
                Engine.Contact(Find("KillWall"), Sections()[0]);
                break;
            case "music" when words[1] == "On" || words[1] == "Off":
                PlayerPrefs.SetString("Music", words[1]);
                break;
            default:
                // An unknown or malformed command returns this help without stepping the engine.
                return "commands: wait SECONDS, click, play, restart, rate, touch NAME, sweep, music On|Off";
        }
        // Every other command, touch and play included, advances at least one frame, so its
        // effects show in the returned status.
        for (int i = 0; i < frames; i++)
            Engine.Step();
        Input.mouseButton = false;
        return Status();
    }

    public static string Status()
    {
        var ball = Find("Ball");
        var music = Find("Music");
        // Null in the Boot level, where there is no trap, and then printed as nothing after
        // spikes=.
        var spikes = Find("FallSpike")?.GetComponent<FallSpike>().Spikes.Count(s => !s.GetComponent<Rigidbody2D>().isKinematic);
        var shown = Engine.objects.Where(o => o.tag == "UI" && o.activeSelf).Select(o => o.GetComponent<Text>()?.text ?? o.name);
        return Application.loadedLevelName + " GameStarted=" + Globals.GameStarted + " shown=[" + string.Join(", ", shown) + "]"
            + " ball " + (ball != null ? "x=" + X("Ball") + " vy=" + F(ball.GetComponent<Rigidbody2D>().velocity.y) : Find("PopBall") != null ? "popped at x=" + X("PopBall") : "-")
            + " camera x=" + X("Camera") + " spawner x=" + X("Spawner") + " sections=" + Sections().Length + " spikes=" + spikes
            + " music=" + (music == null ? "-" : F(music.GetComponent<AudioSource>().volume))
            + " ads=" + AdmobAd.Instance().interstitials + " url=" + Application.openedURL;
    }

    static string F(float value) => value.ToString("0.00", CultureInfo.InvariantCulture);

    static string X(string name) => Find(name) == null ? "-" : F(Find(name).transform.position.x);
}
