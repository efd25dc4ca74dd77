// Stand-in for Unity's UI and scene loading: nothing is drawn.
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }
    public class Scrollbar : Component { public float size; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static int loadedScene = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            // Only records the index; unlike Unity, no scene is loaded.
            loadedScene = sceneBuildIndex;
            Engine.objects.ToList().ForEach(Object.Destroy);
        }
    }
}
