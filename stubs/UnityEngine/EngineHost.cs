// HOST HOOK of the Unity engine stand-in. This is not an engine API: it is the one extra entry a
// host program (or a test) uses to do the engine's part, running frames: Start once, then Update
// each frame on active components, advancing Time.time, stepping coroutines, engine components
// (video, audio) and whatever else registers for frames (the tween stand-in).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineHost
    {
        // Other stand-ins (tweens) step here once a frame, after the scripts' Update.
        public static event Action<float> FrameStepped;

        // Runs one frame of deltaTime seconds.
        public static void Frame(float deltaTime = 1f / 60f)
        {
            Time.time += deltaTime;
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject g in GameObject.s_all.ToArray())
            {
                if (g.m_destroyed || !g.activeInHierarchy) continue;
                foreach (Component c in g.m_components.ToArray())
                    if (c is MonoBehaviour mb && mb.enabled) live.Add(mb);
            }
            foreach (MonoBehaviour mb in live)
            {
                if (mb.m_started || mb.m_destroyed || !mb.isActiveAndEnabled) continue;
                mb.m_started = true;
                Messages.Send(mb, "Start");
            }
            foreach (MonoBehaviour mb in live)
                if (!mb.m_destroyed && mb.isActiveAndEnabled) Messages.Send(mb, "Update");
            foreach (GameObject g in GameObject.s_all.ToArray())
            {
                if (g.m_destroyed || !g.activeInHierarchy) continue;
                foreach (Component c in g.m_components.ToArray())
                {
                    c.EngineUpdate(deltaTime);
                    if (c is MonoBehaviour mb)
                        foreach (Coroutine co in mb.m_coroutines.ToArray()) co.Step();
                }
            }
            FrameStepped?.Invoke(deltaTime);
        }

        // Runs frames until the condition holds or the time runs out; returns whether it held.
        public static bool RunUntil(Func<bool> condition, float timeoutSeconds = 10f, float deltaTime = 1f / 60f)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(timeoutSeconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end) return false;
                Frame(deltaTime);
                System.Threading.Thread.Sleep(1);
            }
            return true;
        }

        // Destroys every object and clears the engine's state, as a new run of the player.
        public static void Reset()
        {
            foreach (GameObject g in GameObject.s_all.ToArray())
                if (g.transform.parent == null) Object.DestroyImmediate(g);
            GameObject.s_all.Clear();
            PlayerPrefs.DeleteAll();
            Application.ClearLogHandlers();
            Time.time = 0;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        static void Write(LogType type, string message, string stackTrace)
        {
            Console.WriteLine((type == LogType.Log ? "" : type + ": ") + message + (type == LogType.Exception ? "\n" + stackTrace : ""));
            Application.Raise(message, stackTrace, type);
        }

        public static void Log(object message) { Write(LogType.Log, message?.ToString() ?? "Null", ""); }
        public static void LogWarning(object message) { Write(LogType.Warning, message?.ToString() ?? "Null", ""); }
        public static void LogError(object message) { Write(LogType.Error, message?.ToString() ?? "Null", Environment.StackTrace); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? ""); }
    }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        internal static void ClearLogHandlers() { logMessageReceived = null; }

        internal static void Raise(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        // The player's data folders; a host may point them elsewhere through the environment.
        public static string streamingAssetsPath
        {
            get { return Environment.GetEnvironmentVariable("UNITY_STREAMING_ASSETS") ?? System.IO.Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
        }

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA") ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "unity-persistent");
                System.IO.Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }
}
