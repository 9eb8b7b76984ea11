// Stand-in for the Unity engine's assets and built-in components: asset bundles and Resources
// read from folders (TextAsset bytes, prefabs from plain text views, blank Sprite/AudioClip/
// Material placeholders), Camera (identity), BoxCollider2D bounds, an Animator that plays the
// clip its view gives and sends the clip's events, and an AudioSource that only records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Audio;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
    }

    public class Sprite : Object { }
    public class Font : Object { }

    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip is 0.5 seconds long here, while Unity gives the clip's real length.
        /// </summary>
        public float length => 0.5f;
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string property, float value) => floats[property] = value;
    }

    public class AssetBundle : Object
    {
        readonly string folder;
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        AssetBundle(string folder) { this.folder = folder; name = Path.GetFileName(folder); }

        public static AssetBundle LoadFromFile(string path) => Directory.Exists(path) ? new AssetBundle(path) : null;

        /// <summary>A view file NAME.view gives a prefab, a file NAME its bytes, a (blank) file NAME.* a placeholder.</summary>
        public T LoadAsset<T>(string assetName) where T : Object
        {
            string key = typeof(T).Name + ":" + assetName;
            if (loaded.TryGetValue(key, out var cached)) return (T)cached;
            Object asset = null;
            string exact = Path.Combine(folder, assetName);
            if (typeof(T) == typeof(GameObject))
            {
                if (File.Exists(exact + ".view")) asset = ViewLoader.Load(exact + ".view");
            }
            else if (typeof(T) == typeof(TextAsset))
            {
                if (File.Exists(exact)) asset = new TextAsset { bytes = File.ReadAllBytes(exact), name = assetName };
            }
            else if (Directory.Exists(Path.GetDirectoryName(exact)) && Directory.GetFiles(Path.GetDirectoryName(exact), Path.GetFileName(exact) + ".*").Length > 0)
            {
                asset = (Object)Activator.CreateInstance(typeof(T), true);
                asset.name = Path.GetFileName(assetName);
            }
            if (asset != null) loaded[key] = asset;
            return (T)asset;
        }
    }

    public static class Resources
    {
        static AssetBundle folder;
        public static T Load<T>(string path) where T : Object
        {
            folder ??= AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, "Resources"));
            return folder?.LoadAsset<T>(path);
        }
        /// <summary>
        /// The body is empty here, so nothing is freed; Unity unloads the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object asset) { }
    }

    public class Camera : Behaviour
    {
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Collider2D : Behaviour
    {
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        /// <summary>
        /// The box is centred on the position and sized by size alone, while Unity also applies the
        /// collider's offset and the object's scale and rotation.
        /// </summary>
        public override Bounds bounds => new Bounds(transform.position, size);
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public class ParticleSystemRenderer : Renderer { }

    /// <summary>Plays its view's clip once (or looping) from when it first runs; events are SendMessage calls at their times.</summary>
    public class Animator : Behaviour
    {
        public float clipLength;
        public bool loop;
        public List<string> events = new List<string>();
        float clipTime;
        bool finished;
        internal readonly List<string> triggers = new List<string>();

        /// <summary>
        /// A trigger is only recorded here, while Unity's Animator uses it to move its state
        /// machine to another state.
        /// </summary>
        public void SetTrigger(string name) => triggers.Add(name);

        internal override void EngineUpdate(float deltaTime)
        {
            if (clipLength <= 0 || finished) return;
            float from = clipTime;
            clipTime += deltaTime;
            foreach (var e in events.ToList())
            {
                var parts = e.Split('@');
                float at = float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
                if (at > from && at <= clipTime + 1e-5f && !destroyed) gameObject.SendMessage(parts[0]);
            }
            if (clipTime >= clipLength - 1e-5f)
            {
                if (loop) clipTime = 0; else finished = true;
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public bool loop { get; set; }
        public float pitch { get; set; } = 1;
        public float volume { get; set; } = 1;
        float playing;
        public bool isPlaying => playing > 0;

        public void Play()
        {
            if (clip == null) return;
            Debug.Log("AudioSource.Play: " + clip.name);
            playing = loop ? float.MaxValue : clip.length;
        }
        public void Stop() => playing = 0;
        internal override void EngineUpdate(float deltaTime) => playing -= deltaTime;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    /// <summary>No network here: every request ends at once with a network error.</summary>
    public class UnityWebRequest
    {
        public bool isNetworkError { get; private set; }
        public static UnityWebRequest Get(string uri) => new UnityWebRequest();
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            isNetworkError = true;
            return new UnityWebRequestAsyncOperation();
        }
        public string GetResponseHeader(string name) => null;
    }
}
