// Stand-in for the Unity engine's SceneManager: loading a scene only records the request; the host reads it,
// clears it and builds the scene at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string requestedScene { get; set; }

        public static void LoadScene(string sceneName)
        {
            requestedScene = sceneName;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            requestedScene = sceneName;
        }
    }
}
