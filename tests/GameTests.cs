/*
 * Plays the game through Game.Command as a player would type it, then checks the returned screen
 * text along with PlayerPrefs, the GlobalScript counters, Time.timeScale and AudioListener.volume.
 * Each test begins with NewGame or StartLevel, which clear the saved ints and the three counters
 * and reopen the main menu. Waits are counted in 0.02-second frames, so pairs such as 6.98 and
 * 0.02 pin an event to a single frame. Standard output or the error stream is redirected where a
 * test checks opened links or the log.
 */
using UnityEngine;
using Xunit;

// The scripts share static state (PlayerPrefs, GlobalScript, the loaded scene): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// ToList runs every command; Last alone on a projection of an array may call the selector for
    /// the final element only.
    /// </summary>
    static string Run(params string[] commands)
    {
        return commands.Select(Game.Command).ToList().Last();
    }

    /// <summary>
    /// Returns the first such component in the loaded scene, inactive objects included, and throws
    /// if there is none.
    /// </summary>
    static T Script<T>()
    {
        return PlayerLoop.objects.Select(o => o.GetComponent<T>()).First(s => s != null);
    }

    /// <summary>
    /// PlayerPrefs.DeleteAll leaves the static GlobalScript counters alone, so they are zeroed here
    /// before Open loads the menu.
    /// </summary>
    static void NewGame()
    {
        PlayerPrefs.DeleteAll();
        GlobalScript.FinishPoints = 0;
        GlobalScript.CollisionCount = 0;
        GlobalScript.RespawnCounter = 0;
        Game.Open();
    }

    // Plays the level (0 for "Level 1") through the menus, with the levels up to it open.
    static string StartLevel(int level)
    {
        NewGame();
        // Unlocks up to the level's own button: StartLevel(4) stores 4 and presses "Level5". The
        // 2.02-second wait is 101 frames, enough for the menu's switch to the showroom.
        PlayerPrefs.SetInt("UnlockedLevels", level);
        return Run("loading", "wait 2.02", "Play", "Level" + (level + 1), "OKButton");
    }

    [Fact]
    public void MainMenuButtons()
    {
        NewGame();
        Game.Command("loading");
        // The switch lands in the last two frames: after 98 frames of waiting the menu still
        // shows, and two more frames show the showroom.
        Assert.StartsWith("== Main Menu", Game.Command("wait 1.96"));
        Assert.StartsWith("== Vehicle Selection", Game.Command("wait 0.04"));

        NewGame();
        var screen = Game.Command("VolumeOffButtonFunction");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("VolumeOnButton: pressable", screen);
        Assert.DoesNotContain("VolumeOffButton", screen);
        Assert.Contains("VolumeOffButton: pressable", Game.Command("VolumeOnButtonFunction"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, AudioListener.volume);

        var output = new StringWriter();
        Console.SetOut(output);
        Run("MoreButton", "RateUsButton");
        Assert.Equal($"Opening {ConsoliAds.Instance.moreFunURL}\nOpening {ConsoliAds.Instance.rateUsURL}\n", output.ToString());

        // Quit only sets the flag; Command keeps working, so the Story button still loads scene 5.
        Game.Command("ExitButton");
        Assert.True(Application.isQuitting);
        Assert.StartsWith("== Story", Game.Command("StoryButton"));
    }

    [Fact]
    public void MusicPlaysOnlyWhenSoundIsOn()
    {
        NewGame();
        Assert.DoesNotContain("playing", Game.Screen());
        // A second Open without NewGame keeps what the first run saved in PlayerPrefs, so this
        // time the music plays.
        Assert.Contains("bgMusic: playing", Game.Open());
    }

    [Fact]
    public void ShowroomShowsOneCarWithItsBars()
    {
        NewGame();
        GlobalScript.currentCar = 3;
        Assert.Contains("A: fill 0.45", Run("loading", "wait 2.02"));
        Assert.Equal(1, AudioListener.volume);
        var screen = Game.Command("NextButton");
        Assert.Single(screen.Split('\n'), line => line.StartsWith("Car "));
        Assert.Contains("Car 2", screen);
        Assert.Contains("A: fill 0.50", screen);
        // Two steps back from Car 2 wrap to Car 5, and one step forward from there wraps to Car 1.
        screen = Run("PreviousButton", "PreviousButton");
        Assert.Contains("Car 5", screen);
        Assert.Contains("A: fill 0.80", screen);
        Assert.Contains("Car 1", Game.Command("NextButton"));

        var turntable = PlayerLoop.objects.First(o => o.name == "Turntable").transform;
        var angle = turntable.rotation.eulerAngles.y;
        Game.Command("wait 1");
        Assert.Equal(angle + 50, turntable.rotation.eulerAngles.y, 2);

        NewGame();
        Run("VolumeOffButtonFunction", "loading", "wait 2.02");
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void ShopSellsCarsForCoins()
    {
        NewGame();
        PlayerPrefs.SetInt("coins", 600);
        var screen = Run("loading", "wait 2.02", "NextButton");
        Assert.Contains("costText: \"500\"", screen);
        Assert.DoesNotContain("PlayButton", screen);
        screen = Game.Command("buyCar");
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("car1"));
        Assert.Contains("cashtext: \"100\"", screen);
        Assert.Contains("PlayButton: pressable", screen);

        screen = Run("NextButton", "buyCar");
        // Car 3 costs 1000, more than the 100 coins left, so the panel shows, the coins stay, and
        // Car 3 is absent until NECOkButton.
        Assert.Contains("NECPanel", screen);
        Assert.DoesNotContain("Car 3", screen);
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
        screen = Game.Command("NECOkButton");
        Assert.DoesNotContain("NECPanel", screen);
        Assert.Contains("Car 3", screen);
        Assert.StartsWith("== Level Selection", Run("PreviousButton", "Play"));
    }

    [Fact]
    public void LevelSelectionOpensUnlockedLevels()
    {
        NewGame();
        var screen = Run("loading", "wait 2.02", "Play");
        Assert.Contains("Level 1: pressable", screen);
        Assert.DoesNotContain("Level 1 lock", screen);
        // With nothing unlocked, Level 2 is not pressable and its lock appears on the next line.
        Assert.Contains("Level 2: not pressable\nLevel 2 lock", screen);
        Assert.Contains(GlobalScript.objectives[0].Replace("\n", " "), Game.Command("Level1"));
        Assert.StartsWith("== Offroad", Game.Command("OKButton"));

        NewGame();
        Run("loading", "wait 2.02", "Play");
        Assert.StartsWith("== Vehicle Selection", Game.Command("BackButtonToCarSelection"));
        Assert.StartsWith("== Main Menu", Run("Play", "HomeButton"));
    }

    [Fact]
    public void LevelStartsWithTheChosenCarAtItsSpawnPoint()
    {
        NewGame();
        PlayerPrefs.SetInt("UnlockedLevels", 3);
        PlayerPrefs.SetInt("car2", 1);
        var screen = Run("loading", "wait 2.02", "NextButton", "NextButton", "Play", "Level4", "OKButton");
        var game = Script<GamePlay>();
        // Level 4 is index 3, whose spawn point is (3000, 0, 0); the saved car2 marks Car 3, at
        // index 2, as bought.
        Assert.Contains("Car 3: at " + game.SpawnPoints[3].position, screen);
        Assert.Single(screen.Split('\n'), line => line.StartsWith("Car "));
        Assert.True(game.levels[3].activeSelf);
        Assert.Same(game.Cars[2].gameObject, Script<RCC_Camera>().target);
        // 1:59.98 is Timer[3]'s 120 seconds less one frame, and "wait 1" takes exactly one second
        // more.
        Assert.Contains("timerText: \"1:59.98\"", screen);
        Assert.Contains("timerText: \"1:58.98\"", Game.Command("wait 1"));
    }

    [Fact]
    public void FinishingLevelOneShowsTheFuelMeterThenCompletes()
    {
        StartLevel(0);
        var screen = Game.Command("touch FinishPoint");
        Assert.Contains("FuelMeterNeedle: animating", screen);
        // The split pins completion to one frame: absent after 6.98 seconds, present 0.02 seconds
        // later.
        Assert.DoesNotContain("LevelComplete", Game.Command("wait 6.98"));
        Assert.Contains("LevelComplete", Game.Command("wait 0.02"));
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.Contains("Level 2: pressable", Game.Command("NextLevelButton"));

        // Replaying level 1 pays another 100 coins but does not raise UnlockedLevels past 1.
        Run("Level1", "OKButton", "touch FinishPoint", "wait 7");
        Assert.Equal(200, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
    }

    [Fact]
    public void FinishRulesOfOtherLevels()
    {
        StartLevel(1);
        Game.Command("touch FinishPoint");
        var screen = Game.Command("wait 2");
        Assert.Contains("LevelComplete", screen);
        Assert.DoesNotContain("FuelMeter", screen);

        StartLevel(4);
        Game.Command("touch FinishPoint");
        // Level 5 needs a second touch of the finish.
        Assert.DoesNotContain("LevelComplete", Game.Command("wait 3"));
        Game.Command("touch FinishPoint");
        Assert.Contains("LevelComplete", Game.Command("wait 2"));
    }

    [Fact]
    public void LevelFailsWhenTimeRunsOutOrAfterSevenCrashes()
    {
        var log = new StringWriter();
        Console.SetError(log);
        StartLevel(0);
        // Level 1 allows 90 seconds: no failure at 89.9, failure within four more.
        Assert.DoesNotContain("LevelFail", Game.Command("wait 89.9"));
        Assert.Contains("LevelFail", Game.Command("wait 4"));
        Assert.Equal(0, Time.timeScale);
        // At timeScale 0 game time stops but the frames still run, and the logged line appears
        // exactly once.
        Game.Command("wait 1");
        Assert.Single(log.ToString().Split('\n'), line => line == "Yahaaaaan");

        StartLevel(0);
        Run("hit Plane", "hit Plane", "hit Plane", "hit Plane", "hit Plane", "hit Plane");
        // Six hits are tolerated, and the seventh fails the level.
        Assert.DoesNotContain("LevelFail", Game.Command("wait 4"));
        Game.Command("hit Plane");
        Assert.Contains("LevelFail", Game.Command("wait 3.5"));
    }

    [Fact]
    public void RespawnPutsTheCarAtTheCheckpointReached()
    {
        StartLevel(1);
        // Each touch reaches the first checkpoint, (1000, 0, 100), and Respawn puts Car 1 there.
        var screen = Run("wait 0.5", "touch Respawn", "touch Respawn", "touch Respawn", "Respawn");
        Assert.Contains("Car 1: at (1000, 0, 100)", screen);
        // After four presses in all, the counter is 0 and the level fails.
        Run("Respawn", "Respawn", "Respawn");
        Assert.Equal(0, GlobalScript.RespawnCounter);
        Assert.Contains("LevelFail", Game.Command("wait 3.5"));
    }

    [Fact]
    public void DoorsStartTheirBarriers()
    {
        StartLevel(0);
        var screen = Game.Command("touch Doors");
        Assert.Contains("Doors barrier 1: animating\nDoors barrier 2: animating", screen);
        Assert.DoesNotContain("Door2 barrier", screen);
        Assert.Contains("Door2 barrier 1: animating\nDoor2 barrier 2: animating", Game.Command("touch Door2"));
    }

    [Fact]
    public void PausePanelStopsAndRestartsTime()
    {
        StartLevel(0);
        var timer = Script<GamePlay>().timerText;
        Assert.Contains("PausePanel", Game.Command("PauseLevel"));
        var shown = timer.text;
        // While paused, frames run without changing the timer text.
        Game.Command("wait 1");
        Assert.Equal(shown, timer.text);
        Assert.DoesNotContain("PausePanel", Game.Command("ResumeLevel"));
        Assert.Equal(1, Time.timeScale);

        // Leaving a paused level by any of these buttons restores timeScale 1.
        foreach (var (button, scene) in new[] { ("RestartLevelButton", "Level Selection"), ("NextLevelButton", "Level Selection"), ("HomeButton", "Vehicle Selection") })
        {
            StartLevel(0);
            Game.Command("PauseLevel");
            Assert.StartsWith("== " + scene, Game.Command(button));
            Assert.Equal(1, Time.timeScale);
        }
    }
}
