// Stand-in for the Unity engine's modules that the scripts use (UI, events, scenes, pointer
// events), as plain classes: no canvas, no event system, no scene files.

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        private UnityAction acciones;

        public void AddListener(UnityAction call)
        {
            acciones += call;
        }

        public void Invoke()
        {
            acciones?.Invoke();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite overrideSprite;
    }

    public class Button : Behaviour
    {
        public Image image;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        private static Scene activa;

        // The host builds each scene's objects here, as the engine loads them from its files.
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            Host.ClearScene();
            activa.name = sceneName;
            sceneLoaded?.Invoke(activa, LoadSceneMode.Single);
        }

        public static Scene GetActiveScene()
        {
            return activa;
        }

        internal static void Reset()
        {
            activa = new Scene();
            sceneLoaded = null;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

// MenuSettings names this namespace and uses nothing in it.
namespace UnityEngine.Networking
{
}
