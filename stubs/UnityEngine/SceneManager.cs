// Stand-in for the Unity engine: scene loading, as the scripts in src/ call it.
namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Loads scenes by name through the builders that the host registers.
    /// </summary>
    public static class SceneManager
    {
        /// <summary>
        /// Replaces the current scene at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.RequestLoad(sceneName);
        }
    }
}
