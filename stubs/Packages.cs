// Stand-in for UnityEngine.SceneManagement, UnityEngine.UI (the scripts only name it in a using), TextMeshPro and Cinemachine.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string active;
        internal static string next;

        public static void LoadScene(string sceneName)
        {
            next = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
    }
}

namespace TMPro
{
    /// <summary>
    /// Holds only text and colour and draws nothing, unlike TextMesh Pro.
    /// </summary>
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text;
        public UnityEngine.Color color = new UnityEngine.Color(1f, 1f, 1f);
    }
}

namespace Cinemachine
{
    public class CinemachineVirtualCameraBase : UnityEngine.MonoBehaviour
    {
        public UnityEngine.Transform Follow;
    }
}
