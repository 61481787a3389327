// Stand-in for the Unity engine: assets (pictures, sounds and videos are blank placeholders), asset
// bundles as zip archives of named assets, and the engine's small services.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    /// <summary>
    /// Blank engine objects and an in-memory asset bundle: LoadFromFile and LoadFromMemory unzip
    /// the archive's files into a name-keyed table that LoadAsset searches, making a text asset of
    /// the bytes or an empty object of the asked type.
    /// </summary>
    public class TextAsset : Object
    {
        private readonly byte[] m_bytes;
        internal TextAsset(byte[] bytes) { m_bytes = bytes; }
        public string text { get { return System.Text.Encoding.UTF8.GetString(m_bytes); } }
    }

    public class Texture : Object { }

    public class Sprite : Object
    {
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AssetBundle : Object
    {
        private readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        // A bundle made with new has no bundle behind it, so it compares equal to null, as in the engine.
        public AssetBundle() { m_destroyed = true; }

        private AssetBundle(bool loaded) { }

        internal static AssetBundle FromBytes(byte[] data)
        {
            try
            {
                AssetBundle bundle = new AssetBundle(true);
                using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        if (entry.FullName.EndsWith("/")) continue;
                        using (Stream s = entry.Open())
                        using (MemoryStream m = new MemoryStream())
                        {
                            s.CopyTo(m);
                            bundle.entries[entry.FullName] = m.ToArray();
                        }
                    }
                }
                return bundle;
            }
            catch (InvalidDataException)
            {
                Debug.LogError("The asset bundle can't be loaded: not an archive");
                return null;
            }
        }

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            AssetBundle bundle = FromBytes(File.ReadAllBytes(path));
            if (bundle != null) bundle.name = Path.GetFileName(path);
            return bundle;
        }

        public static AssetBundle LoadFromMemory(byte[] binary) { return FromBytes(binary); }

        // An asset is found by its path in the archive, or by its file name with or without extension.
        byte[] Find(string name)
        {
            if (entries.TryGetValue(name, out byte[] data)) return data;
            foreach (KeyValuePair<string, byte[]> e in entries)
            {
                string file = Path.GetFileName(e.Key);
                if (string.Equals(file, name, StringComparison.OrdinalIgnoreCase) || string.Equals(Path.GetFileNameWithoutExtension(file), name, StringComparison.OrdinalIgnoreCase))
                    return e.Value;
            }
            return null;
        }

        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }

        public Object LoadAsset(string name, Type type)
        {
            byte[] data = Find(name);
            if (data == null) return null;
            Object asset;
            if (type == typeof(TextAsset)) asset = new TextAsset(data);
            else if (type == typeof(GameObject)) asset = new GameObject(name);
            else asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return asset;
        }

        /// <summary>
        /// Unload does nothing here and the loaded entries stay, unlike Unity, which frees the
        /// bundle.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public static class Resources
    {
        // The player's built-in resources are engine assets that are not here.
        public static Object Load(string path, Type systemTypeInstance) { return null; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this process's memory, and Save below does nothing, unlike Unity,
        /// which keeps them on disk across runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { lock (values) values[key] = value; }
        public static void SetFloat(string key, float value) { lock (values) values[key] = value; }
        public static void SetString(string key, string value) { lock (values) values[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { lock (values) return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { lock (values) return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { lock (values) return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { lock (values) return values.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (values) values.Remove(key); }
        public static void DeleteAll() { lock (values) values.Clear(); }
        public static void Save() { }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size, unlike Unity, where the screen size comes from the display.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        /// <summary>
        /// The mouse is always at zero and no button or key is ever down, unlike Unity, which reads
        /// the devices.
        /// </summary>
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get { return Environment.MachineName.ToLowerInvariant() + "-device"; } }
    }

    // The ping of a host: no network is reached from here, so it never completes.
    public sealed class Ping
    {
        public Ping(string address) { ip = address; }
        public string ip { get; private set; }
        public bool isDone { get { return false; } }
        public int time { get { return -1; } }
    }

    // The Android bridge of a device that is not here: calls are logged and return defaults.
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public void Call(string methodName, params object[] args) { Debug.Log("Android call " + className + "." + methodName); }
        // A static object field answers with a bridge named after the class and field, whose calls are logged.
        public T GetStatic<T>(string fieldName) { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default(T); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
}
