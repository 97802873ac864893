// The start. Unity does not run here, so this plays the engine's part, as the scenes would: it
// creates the game's own scripts on the stand-in engine (stubs/), sets their fields, runs frames and
// feeds the player's input (button calls, trigger messages). It holds no game logic of its own.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the screens in the order a player meets them. Each screen starts with Host.Clear, so only
/// PlayerPrefs and static fields such as PlayerPositionManager.currentLevel carry over between
/// screens.
/// </summary>
static class Program
{
    /// <summary>
    /// The GameObject constructor adds the object to Host's list, so its scripts get frames. With a
    /// parent, its activeInHierarchy also follows the parent's.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>
    /// Host.Clear drops every object and pending Invoke, so the previous screen's scripts get no
    /// more frames and FindObjectOfType cannot return them.
    /// </summary>
    static void Screen(string title)
    {
        Host.Clear();
        Console.WriteLine();
        Console.WriteLine("== " + title + " ==");
    }

    static LevelLockManager LevelSelect()
    {
        Screen("Level select");
        var select = Go("level select").AddComponent<LevelLockManager>();
        // Range(2, 9) yields 2 to 10: nine buttons, each with a Button and a child named lock.
        // Level 1 has no button.
        select.buttons = Enumerable.Range(2, 9).Select(level => Go("level " + level)).ToArray();
        foreach (var button in select.buttons)
        {
            button.AddComponent<Button>();
            Go("lock", button);
        }
        select.viewSlider = Go("scroll").AddComponent<Scrollbar>();
        // One frame runs Awake, Start and one Update, so the states printed below are the ones the
        // manager set.
        Host.Frame();
        Console.WriteLine("level 1: open");
        foreach (var button in select.buttons)
            Console.WriteLine(button.name + ": " + (button.GetComponent<Button>().interactable ? "open" : "locked"));
        return select;
    }

    static void Loading()
    {
        Screen("Loading");
        var loading = Go("loading").AddComponent<LoadingHelpHandler>();
        var hints = new[] { loading.Help1 = Go("hint: follow the checkpoints"), loading.Help2 = Go("hint: mind the clock"), loading.Help3 = Go("hint: don't roll the jeep") };
        Host.Frame();
        // Single throws unless exactly one hint is active after the frame.
        Console.WriteLine(hints.Single(h => h.activeSelf).name);
    }

    static GameManager CheckpointRace(int checkPoints, float secondsEach)
    {
        Screen("Level " + (PlayerPositionManager.currentLevel + 1) + ": checkpoint race");
        var gm = Go("gameplay").AddComponent<GameManager>();
        gm.pauseMenu = Go("pause menu");
        gm.levelFailedMenu = Go("level failed menu");
        gm.levelCompleteMenu = Go("level complete menu");
        gm.levelCompleteSound = new AudioClip { name = "complete" };
        gm.levelFailSound = new AudioClip { name = "fail" };
        Go("audio").AddComponent<AudioSource>();

        var hander = Go("checkpoints").AddComponent<CheckPointHander>();
        hander.CheckPointTarget = Go("target");
        hander.TargetText = Go("count").AddComponent<Text>();
        var timer = Go("timer").AddComponent<Timer>();
        timer.TimerText = Go("time").AddComponent<Text>();
        var race = Enumerable.Range(1, checkPoints).Select(i => Go("checkpoint " + i, hander.gameObject)).ToArray();
        for (int i = 0; i < checkPoints; i++)
        {
            race[i].AddComponent<Renderer>();
            race[i].AddComponent<Collider>();
            var checkPoint = race[i].AddComponent<CheckPointController>();
            // With three checkpoints, 1 leads to 2 and 2 to 3. The third gets null and isFinal.
            checkPoint.NextCheckPoint = i + 1 < checkPoints ? race[i + 1] : null;
            checkPoint.NextCPTime = secondsEach;
            checkPoint.isFinal = i + 1 == checkPoints;
            checkPoint.CPH = hander;
            checkPoint.gameplay = gm.gameObject;
            checkPoint.ChTimer = timer;
        }
        hander.CheckPoints = race;
        Host.Frame();
        Console.WriteLine("count " + hander.TargetText.text + ", active: " + string.Join(", ", race.Where(c => c.activeSelf).Select(c => c.name)));

        // Given the same tag as the car in the tests' Reach, so the checkpoints' trigger accepts
        // it.
        var car = Go("jeep");
        car.tag = "Car Collider";
        var carCollider = car.AddComponent<Collider>();
        foreach (var checkPoint in race)
        {
            // Four seconds of 0.02 s frames pass between checkpoints. The text is read before
            // entering, so it gives the time left on arrival. It stays empty until the countdown
            // has first run.
            Host.Run(4f);
            var timeLeft = timer.TimerText.text;
            Host.Enter(checkPoint.GetComponent<Collider>(), carCollider);
            // Waits half a second, as the tests do, before the count is read.
            Host.Run(0.5f);
            Console.WriteLine(checkPoint.name + " reached" + (timeLeft == "" ? "" : " with " + timeLeft + " s left") + ": count " + hander.TargetText.text);
        }
        // FindObjectOfType returns the AudioSource created above. If no clip was played,
        // lastPlayed is null and .name throws.
        Console.WriteLine("level complete menu: " + (gm.levelCompleteMenu.activeSelf ? "shown" : "hidden") + ", sound: " + UnityEngine.Object.FindObjectOfType<AudioSource>().lastPlayed.name + ", time scale " + Time.timeScale);
        return gm;
    }

    static int Main()
    {
        LevelSelect().startLevel(0);
        Console.WriteLine("start level 1 -> " + Application.levelRequested);
        Loading();
        CheckpointRace(3, 10f).nextLevel();
        Console.WriteLine("next level -> " + Application.levelRequested);
        LevelSelect();
        // Exits with 1 if anything called Debug.LogError during the run, such as a SendMessage
        // with no receiver; otherwise 0.
        return Debug.errors.Count == 0 ? 0 : 1;
    }
}
