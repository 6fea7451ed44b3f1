// The example host: loads scene 0, runs the frame loop and turns typed lines into a player's
// touches. No game rule lives here; every result comes from the game's scripts.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

bool quit = false;
// Any quit request sets this flag, which ends the read loop and also cuts a running wait short.
Application.quitting += () => quit = true;
Scenes.Register();
SceneManager.LoadScene(0);
// One frame runs before the first command, so the loaded scene's behaviours have had their first
// messages before any command reaches them.
PlayerLoop.Frame();
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    // Splits at most once: the first word is the command, and the rest of the line, spaces and
    // all, is the argument.
    string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    // A one-word line gives a null argument, which makes Press look for a method with no
    // parameters.
    string arg = words.Length > 1 ? words[1].Trim() : null;
    if (words.Length == 0)
        continue;
    // The seconds become a rounded count of frames, so a wait under half a frame runs none. A bad
    // number falls through the other commands and ends in Press.
    if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        for (int i = (int)Math.Round(seconds / PlayerLoop.FrameLength); i > 0 && !quit; i--)
            PlayerLoop.Frame();
    else if (words[0] == "aim" && arg != null && GameObject.Find(arg) is GameObject target && GameObject.Find("Player") is GameObject player)
        player.transform.LookAt(target.transform);
    else if (line.Trim() == "show")
    {
        Console.WriteLine($"scene {SceneManager.GetActiveScene().name}, timeScale {Time.timeScale.ToString(CultureInfo.InvariantCulture)}");
        Console.WriteLine("active: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<GameObject>().Select(o => o.name)));
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            Console.WriteLine(text.gameObject.name + "=" + text.text);
        foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>())
            Console.WriteLine(image.gameObject.name + "=" + image.sprite?.name);
        foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>().Where(b => !b.interactable))
            Console.WriteLine(button.gameObject.name + " not interactable");
        // TrimEnd drops the trailing space when nothing plays, leaving "playing:".
        Console.WriteLine(("playing: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(a => a.gameObject.name + "=" + a.clip.name))).TrimEnd());
    }
    else if (line.Trim() == "prefs")
        Console.Write(File.Exists(PlayerPrefs.file) ? File.ReadAllText(PlayerPrefs.file) : "");
    else if (!Press(words[0], arg))
        Console.WriteLine("can't read: " + line);
}

// Calls the public method NAME of an active behaviour, with ARG as its one parameter, as a button does.
static bool Press(string name, string arg)
{
    // The first behaviour found with a matching method gets the call, and no other is tried after
    // it.
    foreach (MonoBehaviour b in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
    {
        // DeclaredOnly keeps to methods the script's own class declares, so inherited ones such as
        // StartCoroutine are never called.
        MethodInfo method = b.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        ParameterInfo[] parameters = method?.GetParameters();
        // The parameter count must match: none without an argument, one with it.
        if (method == null || parameters.Length != (arg == null ? 0 : 1))
            continue;
        object[] args;
        try
        {
            // The text is converted to the parameter's type with invariant culture, so "0.5" works
            // for a float; text that does not convert fails the whole command.
            args = arg == null ? null : new[] { Convert.ChangeType(arg, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
        }
        catch (FormatException)
        {
            return false;
        }
        method.Invoke(b, args);
        return true;
    }
    return false;
}
