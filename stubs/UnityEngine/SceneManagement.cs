// Stand-in for Unity's scene loading and UI (part of the Unity stand-in). A loaded scene's objects are built by
// whoever listens to sceneLoaded; nothing is unloaded.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Loaded(sceneName, mode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => new AsyncOperation(3, () => Loaded(sceneName, mode));

        static void Loaded(string sceneName, LoadSceneMode mode)
        {
            var scene = new Scene { name = sceneName };
            if (mode == LoadSceneMode.Single)
            {
                active = scene;
            }
            sceneLoaded?.Invoke(scene, mode);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public RectTransform rectTransform { get; } = new RectTransform();
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
}
