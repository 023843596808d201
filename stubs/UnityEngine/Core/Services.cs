// Stand-in for Unity's static services (written from the game's callers): Time on the engine's
// clock, Debug, Application, Screen, Input, Resources from a table the host fills, and scene
// loading through the host's loader.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Stand-in: the engine clock, moved on by Engine.Frame.</summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float unscaledTime => time;
    }

    /// <summary>Stand-in: logs to standard output.</summary>
    public static class Debug
    {
        /// <summary>Stand-in only: where the log lines go; null silences them.</summary>
        public static System.IO.TextWriter Out { get; set; } = Console.Out;

        public static void Log(object message) => Out?.WriteLine("[log] " + message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) => Out?.WriteLine("[warning] " + message);
        public static void LogError(object message) => Out?.WriteLine("[error] " + message);
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogException(Exception e) => Out?.WriteLine("[exception] " + e);
    }

    /// <summary>Stand-in: the running application.</summary>
    public static class Application
    {
        /// <summary>Stand-in only: set by Quit; the host ends when it sees it.</summary>
        public static bool QuitRequested { get; set; }

        public static string identifier => "game";
        public static bool isEditor => false;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        /// <summary>Sends OnApplicationQuit to every live object, saves PlayerPrefs and ends.</summary>
        public static void Quit()
        {
            if (QuitRequested) return;
            foreach (var go in Engine.LiveObjects())
                foreach (var c in go.components.ToArray()) Engine.CallLifecycle(c, "OnApplicationQuit");
            PlayerPrefs.Save();
            QuitRequested = true;
            Debug.Log("Application.Quit");
        }

        /// <summary>Stand-in only: the last address OpenURL was asked to open.</summary>
        public static string OpenedURL { get; private set; }

        public static void OpenURL(string url)
        {
            OpenedURL = url;
            Console.WriteLine("[open url] " + url);
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer,
    }

    /// <summary>Stand-in: a fixed screen size.</summary>
    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    /// <summary>Stand-in: keys pressed and mouse moves made by the host for one frame.</summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static bool leftButtonHeld;

        /// <summary>
        /// Stand-in only: within the next frame the mouse moves by x and y, its left button held
        /// if drag, and its wheel turns by scroll.
        /// </summary>
        public static void MoveMouse(float x, float y, float scroll, bool drag)
        {
            axes["Mouse X"] = x;
            axes["Mouse Y"] = y;
            axes["Mouse ScrollWheel"] = scroll;
            leftButtonHeld = drag;
        }

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;

        public static bool GetMouseButton(int button) => button == 0 && leftButtonHeld;

        /// <summary>Stand-in only: the key goes down and up within the next frame.</summary>
        public static void PressKey(KeyCode key) => released.Add(key);

        public static bool GetKeyUp(KeyCode key) => released.Contains(key);

        public static bool GetKeyDown(KeyCode key) => released.Contains(key);

        internal static void EndFrame()
        {
            released.Clear();
            axes.Clear();
            leftButtonHeld = false;
        }
    }

    public enum KeyCode
    {
        None,
        Escape,
        Return,
        Space,
        X,
    }

    /// <summary>Stand-in: assets by path, registered by the host.</summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Stand-in only: makes an asset loadable under a path.</summary>
        public static void Register(string path, Object asset) => assets[path] = asset;

        public static T Load<T>(string path) where T : Object => assets.TryGetValue(path, out var a) ? a as T : null;

        public static Object Load(string path) => assets.TryGetValue(path, out var a) ? a : null;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute() { }
        public TextAreaAttribute(int minLines, int maxLines) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    [AttributeUsage(AttributeTargets.Class)]
    public class DisallowMultipleComponent : Attribute { }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Stand-in: a loaded scene.</summary>
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex => string.IsNullOrEmpty(name) ? -1 : 0;
    }

    public enum LoadSceneMode
    {
        Single,
        Additive,
    }

    /// <summary>Stand-in: loads a scene at the end of the frame through Engine.SceneLoader.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() => SceneState.activeScene;

        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);

        public static void LoadScene(string sceneName, LoadSceneMode mode) => Engine.LoadScene(sceneName);

        public static void LoadScene(int sceneBuildIndex) => Engine.LoadScene(SceneState.activeScene.name);
    }
}

namespace UnityEngine
{
    internal static class SceneState
    {
        internal static SceneManagement.Scene activeScene;
    }
}
