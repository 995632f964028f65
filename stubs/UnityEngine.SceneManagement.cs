// Stand-in for Unity's scene loading (UnityEngine.SceneManagement), which no registry serves: the scenes
// are not in this code, so a load only ends the old scene (Single) and tells the host which scene to build.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        public static event Action<string, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                GameObject.DestroyAll();
            }
            if (sceneLoaded != null)
            {
                sceneLoaded(sceneName, mode);
            }
        }
    }
}
