// Stand-in for the Unity engine (not the engine itself): values, input, settings, assets, audio,
// animation and colliders as the scripts call them. Nothing is rendered or played; each member
// keeps what it was told, for the scripts and the host to read back.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }
    }

    public static class Random
    {
        private static System.Random generador = new System.Random();

        // In [0, 1].
        public static float value
        {
            get { return (float)generador.NextDouble(); }
        }

        public static void InitState(int seed)
        {
            generador = new System.Random(seed);
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> valores = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return valores.TryGetValue(key, out object valor) && valor is int entero ? entero : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            valores[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return valores.TryGetValue(key, out object valor) && valor is float real ? real : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            valores[key] = value;
        }

        public static void DeleteAll()
        {
            valores.Clear();
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // Null when nothing is registered under the path, as in the engine.
        public static Object Load(string path)
        {
            return assets.TryGetValue(path, out Object asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        // Host side: an asset under a Resources folder; an object becomes a prefab.
        public static void Register(string path, Object asset)
        {
            assets[path] = asset is GameObject obj ? Host.Prefab(obj) : asset;
        }
    }

    public enum KeyCode
    {
        Escape,
        Space
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        // Takes the engine's key names, such as "space".
        public static bool GetKeyDown(string name)
        {
            return down.Contains(Enum.Parse<KeyCode>(name, true));
        }

        // Host side: the key is held from now on; GetKeyDown sees it in the next frame only.
        public static void PressKey(KeyCode key)
        {
            if (held.Add(key))
            {
                down.Add(key);
            }
        }
    }

    public static class Application
    {
        // Host side: what the scripts asked for; nothing quits and no browser opens.
        public static bool quitRequested;
        public static string openedURL;

        public static void Quit()
        {
            quitRequested = true;
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
        }
    }

    public static class ScreenCapture
    {
        // Nothing is rendered: the capture is a blank 1x1 PNG placeholder under the given name.
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(filename, Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNgAAAAAgABSK+kcQAAAABJRU5ErkJggg=="));
        }
    }

    // The engine's log: standard error here.
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class Sprite : Object
    {
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        private double playStart;

        // Seconds played on the host's clock; Play starts again from 0.
        public float time => isPlaying ? (float)(Host.time - playStart) : 0;

        public void Play()
        {
            playStart = Host.time;
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
        // Host side: the state last played.
        public string playedState { get; private set; }
        private Dictionary<string, bool> bools;

        public void Play(string stateName)
        {
            playedState = stateName;
        }

        public void SetBool(string name, bool value)
        {
            bools = bools ?? new Dictionary<string, bool>();
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools != null && bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class BoxCollider : Collider
    {
    }

    // Handed to OnCollisionEnter and OnCollisionExit by the host.
    public class Collision
    {
    }
}
