// Stand-in for Unity's scene manager (not a rebuilt engine): the named scene replaces the current
// one after the frame, built by the builder the start program registered with Engine.RegisterScene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.RequestScene(sceneName);
    }
}

// Stand-in for Unity's event system namespace, which BackBGM names and does not use.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
    }
}
