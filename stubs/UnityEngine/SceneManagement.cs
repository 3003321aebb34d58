// Stand-in for the Unity engine's UnityEngine.SceneManagement: asynchronous loads switch scenes in
// the next frame that allows activation; the host's registered code builds each scene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static Scene activeScene;

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Engine.scenes.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            Debug.Log("[SceneManager] loading " + sceneName);
            Engine.pendingLoad = new AsyncOperation { sceneName = sceneName };
            return Engine.pendingLoad;
        }
    }
}
