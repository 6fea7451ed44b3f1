using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game's scenes as the example host does, on simulated time.
static class Play
{
    public static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Loaded();
    }

    // The scene asked for loads at the end of one frame and starts in the next.
    public static void Loaded() => PlayerLoop.Run(2 * PlayerLoop.FrameLength);

    // New progress holding the saved values, with the menu started on it.
    public static MenuManager Menu(params (string key, int value)[] saved)
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        foreach ((string key, int value) in saved)
            PlayerPrefs.SetInt(key, value);
        Load(1);
        return MenuManager._instance;
    }

    // The level unlocked, picked in the menu and its mission started, up to its instruction panel.
    public static GameManager Mission(int level) => Mission(Menu(("LevelsUnlocked", level)), level);

    // The level picked in this menu and its mission started.
    public static GameManager Mission(MenuManager menu, int level)
    {
        menu.Level(level);
        menu.StartMission();
        PlayerLoop.Run(6.1f);
        return GameManager.instance;
    }

    // The mission with its instruction read: OK.
    public static GameManager Level(int level)
    {
        GameManager game = Mission(level);
        game.GameManagerUIFunc("OK");
        return game;
    }

    // Turns the player onto the target, as a touch-drag does, and presses fire a frame later.
    public static void Shoot(string target)
    {
        GameObject.Find("Player").transform.LookAt(GameObject.Find(target).transform);
        PlayerLoop.Frame();
        GunHanddle.instance.Shoot();
    }

    // Runs frames until the condition holds, for at most two minutes.
    public static void Until(Func<bool> condition)
    {
        for (int i = 0; i < 3600 && !condition(); i++)
            PlayerLoop.Frame();
        Assert.True(condition());
    }

    // What the game logs and prints from here on.
    public static StringWriter Output()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Console.SetError(output);
        return output;
    }

    public static int Count(this StringWriter output, string text) => output.ToString().Split(text).Length - 1;
}
