// Stand-in for UnityEngine.SceneManagement: the host registers the build's scenes, each a name and the
// code that builds its objects in place of the scene file. Loading and unloading happen at once.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    internal sealed class SceneData
    {
        internal readonly List<GameObject> roots = new List<GameObject>();
        internal string name;
    }

    public struct Scene
    {
        internal SceneData data;

        public string name
        {
            get { return data?.name; }
        }

        public GameObject[] GetRootGameObjects()
        {
            return data.roots.ToArray();
        }
    }

    public sealed class AsyncOperation
    {
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings
        {
            get { return Engine.BuildScenes.Count; }
        }

        public static Scene GetActiveScene()
        {
            return Engine.Active;
        }

        public static bool SetActiveScene(Scene scene)
        {
            Engine.Active = scene;
            // Always returns true in this stub, while Unity returns false when the given scene is
            // not loaded.
            return true;
        }

        public static Scene GetSceneByName(string name)
        {
            return Engine.Loaded.FirstOrDefault(scene => scene.name == name);
        }

        /// <summary>
        /// Builds the scene, then gives Awake to its objects once all of them and their fields exist.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            // The whole load, Awake included, happens inside this call, whereas Unity finishes a
            // LoadScene in the next frame.
            var build = Engine.BuildScenes.First(scene => scene.Key == sceneName).Value;
            if (mode == LoadSceneMode.Single)
            {
                Engine.Loaded.ToList().ForEach(scene => UnloadSceneAsync(scene.name));
            }
            var loading = new Scene { data = new SceneData { name = sceneName } };
            Engine.Loaded.Add(loading);
            if (Engine.Active.data == null)
            {
                Engine.Active = loading;
            }
            Engine.Loading = loading;
            build();
            Engine.Loading = default(Scene);
            Engine.Wake(loading.data.roots.ToArray());
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            var scene = GetSceneByName(sceneName);
            Engine.Loaded.Remove(scene);
            foreach (var gameObject in scene.data.roots.SelectMany(root => root.GetComponentsInChildren<Transform>()).Select(transform => transform.gameObject))
            {
                gameObject.destroyed = true;
                gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(behaviour => behaviour.StopAllCoroutines());
            }
            if (Engine.Active.data == scene.data)
            {
                Engine.Active = Engine.Loaded.LastOrDefault();
            }
            // Unloading is already done when this returns, and the operation holds no progress or
            // completion state, unlike Unity's AsyncOperation.
            return new AsyncOperation();
        }
    }

    public static class SceneUtility
    {
        public static string GetScenePathByBuildIndex(int buildIndex)
        {
            return "Assets/Scenes/" + Engine.BuildScenes[buildIndex].Key + ".unity";
        }
    }
}
