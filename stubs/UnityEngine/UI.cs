// Stands in for Unity's UI texts and scene manager.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class InputField : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.active }; }

        // The scene loads at the end of the frame.
        public static void LoadScene(string sceneName) { Engine.loading = sceneName; }
    }
}
