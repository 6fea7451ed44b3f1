// Stands in for Unity's API: UnityEngine.SceneManagement. No scene files: the build list maps each
// index and name to a method that creates that scene's objects, and the host fills it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static readonly List<(string name, Action build)> buildSettings = new List<(string name, Action build)>();
        static Scene active;
        static int? pending;

        public static Scene GetActiveScene() => active;

        // The load happens at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
        public static void LoadScene(string sceneName) => pending = buildSettings.FindIndex(s => s.name == sceneName);

        internal static void LoadPending()
        {
            if (!(pending is int index))
                return;
            pending = null;
            PlayerLoop.UnloadAll();
            active = new Scene { name = buildSettings[index].name, buildIndex = index };
            PlayerLoop.Build(buildSettings[index].build);
        }
    }
}
