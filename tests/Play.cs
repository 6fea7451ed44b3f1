using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game's scenes as the example host does, on simulated time.
static class Play
{
    // New progress with the level unlocked; the menu picks it and starts the mission, then OK.
    public static void Level(int level)
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("LevelsUnlocked", level);
        SceneManager.LoadScene(1);
        PlayerLoop.Frame();
        MenuManager._instance.Level(level);
        MenuManager._instance.StartMission();
        PlayerLoop.Run(6.1f);
        GameManager.instance.GameManagerUIFunc("OK");
    }

    // Turns the player onto the target, as a touch-drag does, and presses fire.
    public static void Shoot(string target)
    {
        GameObject.Find("Player").transform.LookAt(GameObject.Find(target).transform);
        GunHanddle.instance.Shoot();
    }
}
