// Stand-in for the Unity engine's scene loading, not the real thing. There are no scene files: the
// host registers, for each scene name, the code that builds that scene's objects.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        /// <summary>Stand-in only: the host names the code that builds a scene.</summary>
        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        /// <summary>Destroys the current scene's objects and builds the named scene.</summary>
        public static void LoadScene(string sceneName)
        {
            if (!builders.TryGetValue(sceneName, out Action build))
            {
                Debug.Log("Scene '" + sceneName + "' is not registered");
                return;
            }
            EngineLoop.Clear();
            build();
        }

        /// <summary>Progress rises over frames; when done, the named scene replaces this one.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation(() => LoadScene(sceneName));
            EngineLoop.loads.Add(operation);
            return operation;
        }
    }
}
