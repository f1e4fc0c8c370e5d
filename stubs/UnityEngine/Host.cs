// Stand-in for the Unity engine: the engine's own side, which the game's scripts never call. The
// host (the tests and the example) builds scenes and prefabs, registers assets, and runs frames
// here, the way the engine and its editor would.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(Object obj, double t)> pending = new List<(Object obj, double t)>();
        internal static double time;

        // Host side: an empty scene, fresh PlayerPrefs and no assets, as on a new start.
        public static void Reset()
        {
            ClearScene();
            pending.Clear();
            time = 0;
            PlayerPrefs.DeleteAll();
            Resources.assets.Clear();
            SceneManager.Reset();
            AudioListener.volume = 1;
            Input.held.Clear();
            Input.down.Clear();
            Application.quitRequested = false;
            Application.openedURL = null;
        }

        // Host side: one frame. Start once for each behaviour new to the scene, then FixedUpdate
        // and Update on the behaviours of active objects; the clock moves on by 0.02 s.
        public static void Frame()
        {
            List<MonoBehaviour> behaviours = scene.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                Call(behaviour, "Start", null);
            }
            foreach (string method in new[] { "FixedUpdate", "Update" })
            {
                foreach (MonoBehaviour behaviour in behaviours.Where(b => b))
                {
                    Call(behaviour, method, null);
                }
            }
            time += 0.02;
            foreach ((Object obj, double t) destroy in pending.Where(p => time >= p.t).ToList())
            {
                pending.Remove(destroy);
                Object.Destroy(destroy.obj);
            }
            Input.down.Clear();
        }

        // Host side: takes an object and its children out of the scene, to be copied only.
        public static GameObject Prefab(GameObject obj)
        {
            scene.Remove(obj);
            foreach (Transform child in obj.transform.children)
            {
                Prefab(child.gameObject);
            }
            return obj;
        }

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.parent = parent;
            foreach (Component component in original.components.Skip(1))
            {
                component.CopyTo(copy);
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        internal static void DestroyNow(GameObject obj)
        {
            foreach (Transform child in obj.transform.children.ToList())
            {
                DestroyNow(child.gameObject);
            }
            obj.components.OfType<MonoBehaviour>().Where(b => b.started).ToList()
                .ForEach(b => Call(b, "OnDestroy", null));
            obj.transform.parent = null;
            scene.Remove(obj);
            obj.destroyed = true;
            obj.components.ForEach(c => c.destroyed = true);
        }

        internal static void ClearScene()
        {
            scene.Where(g => g.transform.parent == null).ToList().ForEach(DestroyNow);
        }

        internal static void Call(MonoBehaviour behaviour, string methodName, object value)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] arguments = method?.GetParameters().Length == 1 ? new[] { value } : null;
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }
}
