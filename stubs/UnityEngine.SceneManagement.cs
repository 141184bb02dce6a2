// Stand-in for Unity's UnityEngine.SceneManagement. As in Unity, a load takes effect once the
// current click or frame is over: the host reads sceneToLoad then and builds that scene afresh.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int? sceneToLoad;

        public static void LoadScene(int sceneBuildIndex)
        {
            sceneToLoad = sceneBuildIndex;
        }
    }
}
