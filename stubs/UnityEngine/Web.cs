// Stand-in for the Unity engine: WWW and WWWForm do real HTTP through HttpClient (file:// reads a
// file), and JsonUtility hands on to System.Text.Json for the public fields of [Serializable] classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private volatile bool m_done;
        private byte[] m_bytes = new byte[0];
        private string m_error;
        private AssetBundle m_bundle;

        public string url { get; private set; }

        public WWW(string url) : this(url, (WWWForm)null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            Task.Run(async () =>
            {
                try
                {
                    if (url.StartsWith("file://"))
                    {
                        m_bytes = File.ReadAllBytes(new Uri(url).LocalPath);
                    }
                    else
                    {
                        HttpResponseMessage response = form == null
                            ? await client.GetAsync(url)
                            : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
                        m_bytes = await response.Content.ReadAsByteArrayAsync();
                        if (!response.IsSuccessStatusCode) m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception e)
                {
                    m_error = e.InnerException?.Message ?? e.Message;
                }
                m_done = true;
            });
        }

        /// <summary>
        /// Ignores version and caches nothing in this stub, whereas Unity keeps downloaded bundles
        /// in its cache by url and version.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        public bool isDone { get { return m_done; } }
        /// <summary>
        /// Only ever 0 or 1 here, where Unity reports fractional progress during the download.
        /// </summary>
        public float progress { get { return m_done ? 1f : 0f; } }
        public string error { get { return m_done ? m_error : null; } }
        public byte[] bytes { get { return m_bytes; } }
        public int bytesDownloaded { get { return m_bytes.Length; } }
        public string text { get { return System.Text.Encoding.UTF8.GetString(m_bytes); } }
        /// <summary>
        /// Returns a new Texture on each call and ignores the downloaded bytes, where Unity decodes
        /// them as an image.
        /// </summary>
        public Texture texture { get { return new Texture(); } }

        public AssetBundle assetBundle
        {
            get
            {
                if (m_bundle == null && m_done && m_error == null) m_bundle = AssetBundle.FromBytes(m_bytes);
                return m_bundle;
            }
        }

        public void Dispose() { }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowReadingFromString,
        };

        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrWhiteSpace(json)) return null;
            object value = JsonSerializer.Deserialize(json, type, options);
            FillDefaults(value, 0);
            return value;
        }

        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }

        // The engine gives a missing string, list, array or serializable class field an empty value,
        // never null.
        static void FillDefaults(object value, int depth)
        {
            if (value == null || depth > 16) return;
            if (value is IEnumerable items && !(value is string))
            {
                foreach (object item in items) FillDefaults(item, depth + 1);
                return;
            }
            foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                object v = f.GetValue(value);
                if (v == null) v = EmptyOf(f.FieldType);
                if (v == null) continue;
                f.SetValue(value, v);
                if (!f.FieldType.IsPrimitive && f.FieldType != typeof(string)) FillDefaults(v, depth + 1);
            }
        }

        static object EmptyOf(Type type)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null) return Activator.CreateInstance(type);
            return null;
        }
    }
}
