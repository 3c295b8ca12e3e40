// Stand-in for Unity's UI and scene modules, as in UnityEngine.cs.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(int buildIndex);

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new(Engine.scene);
        public static void LoadScene(int sceneBuildIndex) => Engine.next = sceneBuildIndex;
    }
}
