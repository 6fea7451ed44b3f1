// Stands in for Unity's API: animation, audio, rendering and asset types, Debug, Application and
// PlayerPrefs. Nothing is drawn or heard; each keeps the state the scripts read back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Empty asset types, an Animator keeping bools, an AudioSource counting its play time, and
    /// PlayerPrefs held in a text file.
    /// </summary>
    public class RuntimeAnimatorController : Object { }
    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class AudioListener : Behaviour { }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public RuntimeAnimatorController runtimeAnimatorController;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    // Plays in real time: Pause keeps the place and Play goes on from it, Stop rewinds.
    public class AudioSource : Behaviour
    {
        AudioClip current;
        public float time;
        public bool playOnAwake;
        public bool isPlaying { get; private set; }

        public AudioClip clip
        {
            get => current;
            set
            {
                current = value;
                time = 0;
            }
        }

        // With no clip there is nothing to play.
        public void Play() => isPlaying = current != null;
        public void Pause() => isPlaying = false;

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        void OnEnable()
        {
            if (playOnAwake)
                Play();
        }

        /// <summary>
        /// The time keeps growing while playing because a clip has no length here, unlike Unity,
        /// which stops an unlooped clip at its end.
        /// </summary>
        void Update()
        {
            if (isPlaying)
                time += PlayerLoop.FrameLength;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        /// <summary>
        /// Draws nothing, unlike Unity, which shows the ray in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        public static event Action quitting;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        /// <summary>
        /// Only raises quitting and leaves the process running, unlike Unity, which closes the
        /// player.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    // Kept in a plain text file in the working folder, one "int KEY=VALUE" or "float KEY=VALUE" a line.
    public static class PlayerPrefs
    {
        public const string file = "PlayerPrefs.txt";
        static Dictionary<string, object> prefs;

        static Dictionary<string, object> Prefs => prefs ??= !File.Exists(file) ? new Dictionary<string, object>() :
            File.ReadAllLines(file).Select(l => l.Split(' ', 2)).Where(p => p.Length == 2 && p[1].Contains('=')).ToDictionary(
                p => p[1].Split('=')[0].Trim(),
                p => p[0] == "int" ? (object)int.Parse(p[1].Split('=')[1]) : float.Parse(p[1].Split('=')[1], CultureInfo.InvariantCulture));

        public static int GetInt(string key) => Prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Prefs.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        static void Set(string key, object value)
        {
            Prefs[key] = value;
            Save();
        }

        static void Save() => File.WriteAllLines(file, Prefs.Select(p =>
            (p.Value is int ? "int " : "float ") + p.Key + "=" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
    }
}
