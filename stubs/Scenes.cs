// Stand-in for the Unity engine's UnityEngine.SceneManagement: scenes are names that the host part
// fills; a load destroys the root objects not kept by DontDestroyOnLoad. Not Unity's code.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }
        internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public static class SceneManager
    {
        /// <summary>Applied at the end of the frame; at once outside a frame.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(Engine.SceneName(sceneBuildIndex));
        public static Scene GetActiveScene() => Engine.activeScene;
    }
}
