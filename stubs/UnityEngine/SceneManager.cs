// Stand-in for Unity's UnityEngine.SceneManagement, written for this project: scenes are not
// engine data here but builders that the host registers under each scene's name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;
        static string active = "";

        /// <summary>Host side: the code that creates the named scene's objects.</summary>
        public static void RegisterScene(string sceneName, Action build) => builders[sceneName] = build;

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;

        public static Scene GetActiveScene() => new Scene { name = active };

        internal static void LoadPending()
        {
            if (pending == null) return;
            active = pending;
            pending = null;
            Engine.Load(builders[active]);
        }

        internal static void Reset()
        {
            builders.Clear();
            pending = null;
            active = "";
        }
    }
}
