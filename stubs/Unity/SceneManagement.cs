// Stand-in for the Unity engine (not the engine): scene loading. Scenes are built in code by the
// host (SceneManager.AddScene), standing in for the scene files.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public class AsyncOperation
    {
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string active, due;

        /// <summary>HOST: the code that creates a scene's objects, standing in for the scene file.</summary>
        public static void AddScene(string name, Action build) => scenes[name] = build;

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(string name) => due = name;

        public static AsyncOperation LoadSceneAsync(string name)
        {
            LoadScene(name);
            return new AsyncOperation();
        }

        public static Scene GetActiveScene() => new Scene { name = active };

        /// <summary>
        /// Destroys every root not kept by DontDestroyOnLoad, then builds the scene; Awake and
        /// OnEnable wait until the build returns, so fields are set first.
        /// </summary>
        internal static void LoadDue()
        {
            if (due == null) return;
            string name = due;
            due = null;
            foreach (GameObject root in Engine.objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList())
            {
                Engine.DestroyNow(root);
            }
            active = name;
            int first = Engine.objects.Count;
            Engine.deferring = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                Engine.deferring = false;
            }
            foreach (GameObject go in Engine.objects.Skip(first).ToList())
            {
                if (go.activeInHierarchy) go.components.OfType<MonoBehaviour>().ToList().ForEach(Engine.Wake);
            }
        }

        internal static void Clear()
        {
            scenes.Clear();
            active = due = null;
        }
    }
}
