// Stand-in for Unity's scene loading: empties the scene and records the build index loaded.
using System.Linq;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static int loadedScene = -1;

    public static void LoadScene(int sceneBuildIndex)
    {
        loadedScene = sceneBuildIndex;
        Engine.objects.ToList().ForEach(Object.Destroy);
    }
}
