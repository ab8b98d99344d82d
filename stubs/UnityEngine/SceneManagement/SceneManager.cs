// Stand-in for Unity's scene loading. Scenes are not written: loading records the scene asked
// for and builds nothing.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        internal static Scene active;

        public static void LoadScene(int sceneBuildIndex)
        {
            active = new Scene { buildIndex = sceneBuildIndex };
        }

        public static void LoadScene(string sceneName)
        {
            active = new Scene { buildIndex = -1, name = sceneName };
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}
