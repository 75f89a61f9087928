// The host's part of Unity for this game: it builds each scene in code, every public field set as
// the Inspector would, runs the frames, and turns typed commands into button presses and contacts.
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Static host: Open registers the scene builders and loads the menu, Command turns one typed line
/// into frames, a contact or a script call, and Screen renders the text that every call returns.
/// </summary>
public static class Game
{
    /// <summary>
    /// Each of the four scene builders sets this before its first Panel call, and Panel parents
    /// every panel under it.
    /// </summary>
    static GameObject canvas;
    // The buttons that the scripts show, hide or lock, by the method they call.
    static readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();

    /// <summary>
    /// The quit flag is checked before each read, so once a script has called Application.Quit no
    /// further line is read.
    /// </summary>
    public static void Main()
    {
        Console.WriteLine(Open());
        string line;
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line.Trim()));
        }
    }

    public static string Open()
    {
        // Build indices that the scripts load by number or by name; Story builds no objects, so
        // its screen is only its title line.
        SceneManager.scenes[0] = ("Main Menu", MainMenu);
        SceneManager.scenes[1] = ("Vehicle Selection", VehicleSelection);
        SceneManager.scenes[2] = ("Level Selection", LevelSelection);
        SceneManager.scenes[3] = ("Offroad", Offroad);
        SceneManager.scenes[5] = ("Story", () => { });
        // Cleared so that a game reopened after ExitButton, as the tests do, runs again.
        Application.isQuitting = false;
        // LoadScene only marks index 0 as pending; the Frame below builds the objects and then
        // calls Awake and Start, so the first screen already shows what those set.
        SceneManager.LoadScene(0);
        PlayerLoop.Frame();
        return Screen();
    }

    public static string Command(string line)
    {
        // Splits into at most two parts: "touch FinishPoint" gives the verb and the tag, and a
        // method name gives one word.
        var words = line.Split(' ', 2);
        // Invariant culture, so "2.02" parses the same in any locale; a wait whose number does not
        // parse falls through to the method lookup and is reported as unknown.
        if (words[0] == "wait" && words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
        {
            // Counts frames, not scaled time: 2.02 seconds is round(2.02 / 0.02) = 101 frames, and
            // at Time.timeScale 0 the frames still run while game time stands still.
            for (int i = 0; i < Math.Round(seconds / PlayerLoop.step); i++)
            {
                PlayerLoop.Frame();
            }
            return Screen();
        }
        if ((words[0] == "touch" || words[0] == "hit") && words.Length == 2)
        {
            // The car is whatever the first RCC_Camera follows; with no such camera, or no target,
            // the contact is refused below.
            var car = PlayerLoop.objects.Select(o => o.GetComponent<RCC_Camera>()).FirstOrDefault(c => c != null)?.target;
            // Only active objects are found, so only triggers of the active level can be reached;
            // of the three Respawn triggers, the first one made, at z 100, is always the one
            // picked.
            var other = car == null ? null : GameObject.FindGameObjectsWithTag(words[1]).FirstOrDefault();
            if (other == null)
            {
                return "There is nothing tagged " + words[1] + " for the car to reach.\n" + Screen();
            }
            if (words[0] == "touch")
            {
                // Sent to every component of the trigger, with the car's Collider as the argument.
                other.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
            }
            else
            {
                other.SendMessage("OnCollisionEnter", new Collision());
            }
        }
        else
        {
            // A button calls a public method of a script in the scene.
            var script = PlayerLoop.objects.Select(o => o.GetComponent<MonoBehaviour>())
                .FirstOrDefault(s => s != null && s.GetType().GetMethod(line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null);
            // The lookup takes only the first MonoBehaviour of each object, and only a public,
            // parameterless instance method declared on that script's own class; anything else
            // counts as unknown.
            if (script == null)
            {
                return "Unknown command: " + line + "\n" + Screen();
            }
            // A registered button blocks its method while the button or a parent is inactive, or
            // while it is not interactable; names with no entry, such as "NextButton", skip this
            // check.
            if (buttons.TryGetValue(line, out var button) && !(button.activeInHierarchy && button.GetComponent<Button>().interactable))
            {
                return button.name + " can't be pressed now.\n" + Screen();
            }
            // SendMessage reaches every component of that object, private methods included.
            script.gameObject.SendMessage(line);
        }
        // This frame also performs any scene switch the call asked for, so "OKButton" already
        // returns the Offroad screen.
        PlayerLoop.Frame();
        return Screen();
    }

    // What a player sees or hears: texts, images, buttons, running animations, playing sounds and the car.
    public static string Screen()
    {
        var lines = new List<string> { "== " + PlayerLoop.sceneName + " ==" };
        // Objects come in creation order, so each "Level i lock" line directly follows its
        // button's line.
        foreach (var o in PlayerLoop.objects.Where(o => o.activeInHierarchy))
        {
            var shown = new List<string>();
            if (o.GetComponent<Text>() is Text text)
            {
                shown.Add("\"" + text.text.Replace("\n", " ") + "\"");
            }
            if (o.GetComponent<Image>() is Image image)
            {
                shown.Add("fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
            }
            if (o.GetComponent<Button>() is Button button)
            {
                shown.Add(button.interactable ? "pressable" : "not pressable");
            }
            // Animated makes these disabled, so "animating" appears only after a script enables
            // one.
            if (o.GetComponent<Animator>() is { enabled: true })
            {
                shown.Add("animating");
            }
            if (o.GetComponent<AudioSource>() is { isPlaying: true })
            {
                shown.Add("playing");
            }
            if (o.GetComponent<Rigidbody>() != null)
            {
                shown.Add("at " + o.transform.position);
            }
            // Objects with none of these, such as the canvas and the triggers, are left out; an
            // active panel always shows, through its Image.
            if (shown.Count > 0)
            {
                lines.Add(o.name + ": " + string.Join(", ", shown));
            }
        }
        return string.Join("\n", lines);
    }

    /// <summary>
    /// The GameObject constructor adds the object to PlayerLoop.objects, so it belongs to the scene
    /// being built.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.SetActive(active);
        if (parent != null)
        {
            o.transform.SetParent(parent.transform);
        }
        return o;
    }

    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// An Image under the current canvas, hidden unless active is passed.
    /// </summary>
    static GameObject Panel(string name, bool active = false)
    {
        return Add<Image>(name, canvas, active).gameObject;
    }

    static GameObject Car(int number, bool active)
    {
        var car = Make("Car " + number, null, active);
        car.AddComponent<Rigidbody>();
        car.AddComponent<Collider>();
        return car;
    }

    static GameObject Animated(string name, GameObject level)
    {
        var barrier = Make(name, level);
        barrier.AddComponent<Animator>().enabled = false;
        return barrier;
    }

    /// <summary>
    /// Named and tagged alike and placed under the level, so "touch" and "hit" reach it only while
    /// that level is active.
    /// </summary>
    static GameObject Trigger(string tag, GameObject level, GameObject waitPanel, params GameObject[] barriers)
    {
        var trigger = Make(tag, level, true, tag);
        trigger.AddComponent<Collider>();
        var script = trigger.AddComponent<CollisionScript>();
        script.Anim = barriers;
        script.WaitPanel = waitPanel;
        return trigger;
    }

    // The music's Awake comes before the menu's, so a new game, with no "Sound" saved yet, starts muted.
    static void MainMenu()
    {
        var music = Make("bgMusic");
        // The field is set here, before the first frame runs any Awake.
        music.AddComponent<bgMusicScript>().bgMusic = music.AddComponent<AudioSource>();
        canvas = Make("Canvas");
        var menu = Make("MainMenuScript").AddComponent<MainMenuScript>();
        menu.loadingScreen = Panel("loadingScreen");
        menu.LoadingScreenText = Add<Text>("LoadingScreenText", menu.loadingScreen);
        buttons["VolumeOnButtonFunction"] = menu.VolumeOnButton = Add<Button>("VolumeOnButton", canvas, false).gameObject;
        buttons["VolumeOffButtonFunction"] = menu.VolumeOffButton = Add<Button>("VolumeOffButton", canvas).gameObject;
        ConsoliAds.Instance.moreFunURL = "https://example.com/more-games";
        ConsoliAds.Instance.rateUsURL = "https://example.com/rate-us";
    }

    static void VehicleSelection()
    {
        canvas = Make("Canvas");
        var showroom = Make("VehicleSelectionScript").AddComponent<VehicleSelectionScript>();
        // Car i sits at index i - 1, and only Car 1 is active; costOfCars uses the same index, so
        // Car 2's entry is "500".
        showroom.vehicle = Enumerable.Range(1, 5).Select(i => Car(i, i == 1)).ToArray();
        showroom.characters = new GameObject[0];
        showroom.costOfCars = new[] { "0", "500", "1000", "1500", "2000" };
        showroom.cashtext = Add<Text>("cashtext", canvas);
        buttons["buyCar"] = showroom.buyBTN = Add<Button>("buyBTN", canvas).gameObject;
        showroom.buyDialuge = Panel("buyDialuge");
        showroom.costText = Add<Text>("costText", showroom.buyDialuge);
        buttons["Play"] = showroom.PlayButton = Add<Button>("PlayButton", canvas).gameObject;
        showroom.NECPanel = Panel("NECPanel");
        showroom.loading = Panel("loading");
        showroom.LoadingScreenText = Add<Text>("LoadingScreenText", showroom.loading);
        showroom.A = Add<Image>("A", canvas);
        showroom.H = Add<Image>("H", canvas);
        showroom.D = Add<Image>("D", canvas);
        showroom.S = Add<Image>("S", canvas);
        Make("Turntable").AddComponent<Rotation>();
    }

    static void LevelSelection()
    {
        canvas = Make("Canvas");
        var selection = Make("LevelSelectionScript").AddComponent<LevelSelectionScript>();
        var levels = Make("levels", canvas);
        // The command key is "Level" + i with no space; each lock image is a child, so it hides
        // with its button.
        for (int i = 1; i <= 10; i++)
        {
            buttons["Level" + i] = Add<Button>("Level " + i, levels).gameObject;
            Add<Image>("Level " + i + " lock", buttons["Level" + i]);
        }
        selection.levels = levels.transform;
        selection.ObjectivePanel = Panel("ObjectivePanel");
        selection.objectiveText = Add<Text>("objectiveText", selection.ObjectivePanel);
        selection.loadingScreen = Panel("loadingScreen");
        selection.LoadingScreenText = Add<Text>("LoadingScreenText", selection.loadingScreen);
    }

    static void Offroad()
    {
        canvas = Make("Canvas");
        var game = Make("GamePlay").AddComponent<GamePlay>();
        game.Cars = Enumerable.Range(1, 5).Select(i => Car(i, false).transform).ToArray();
        // Seconds per level index: Timer[3], for level 4, is 120.
        game.Timer = new float[] { 90, 100, 110, 120, 130, 140, 150, 160, 170, 180 };
        game.respawnPoint = new GameObject[0];
        game.cam = Make("cam");
        game.cam.AddComponent<RCC_Camera>();
        game.TimerPanel = Panel("TimerPanel", true);
        game.timerText = Add<Text>("timerText", game.TimerPanel);
        game.LevelComplete = Panel("LevelComplete");
        game.LevelFail = Panel("LevelFail");
        game.LevelFailRespawn = Panel("LevelFailRespawn");
        game.FuelMeter = Panel("FuelMeter");
        game.FuelMeterNeedle = Animated("FuelMeterNeedle", game.FuelMeter);
        game.FuelNotificationPanel = Panel("FuelNotificationPanel");
        Make("PanelScript").AddComponent<PanelScript>().PausePanel = Panel("PausePanel");
        var waitPanel = Panel("WaitPanel");
        game.SpawnPoints = new Transform[10];
        game.levels = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            game.SpawnPoints[i] = Make("SpawnPoint " + (i + 1)).transform;
            // Level i + 1 is at x = 1000 * i, so level 4 spawns at (3000, 0, 0).
            game.SpawnPoints[i].position = new Vector3(1000 * i, 0, 0);
            // Levels start inactive, which hides their triggers.
            var level = game.levels[i] = Make("Level " + (i + 1), null, false);
            Trigger("Doors", level, waitPanel, Animated("Doors barrier 1", level), Animated("Doors barrier 2", level));
            Trigger("Door2", level, waitPanel, Animated("Door2 barrier 1", level), Animated("Door2 barrier 2", level));
            Trigger("FinishPoint", level, waitPanel);
            for (int j = 1; j <= 3; j++)
            {
                // Checkpoints lie at z 100, 200 and 300; level 2's first one is at (1000, 0, 100).
                Trigger("Respawn", level, waitPanel).transform.position = new Vector3(1000 * i, 0, 100 * j);
            }
            Trigger("Plane", level, waitPanel);
        }
    }
}
