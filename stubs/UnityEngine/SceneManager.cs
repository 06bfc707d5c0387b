// Stand-in for the Unity engine: scene loading over the host's list of scenes.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// Switches at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(Host.Scenes.FindIndex(s => s.Item1 == sceneName), sceneName);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return LoadSceneAsync(sceneBuildIndex, sceneBuildIndex.ToString());
        }

        static AsyncOperation LoadSceneAsync(int index, string scene)
        {
            var operation = new AsyncOperation { _sceneIndex = index };

            if (index < 0 || index >= Host.Scenes.Count)
                Debug.LogError("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
            else
                Host.PendingLoads.Add(operation);

            return operation;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.ActiveScene };
        }
    }
}
