// Stand-in for Unity's built-in components and services (UnityEngine.dll): time, input, camera and screen,
// application, PlayerPrefs, Debug, Resources, textures and sprites, audio, animation, 2D colliders,
// WWWForm, yield instructions and inspector attributes. No renderer, audio output or physics engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BigGustave;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Fixed at 1/60 in this stub, whereas Unity reports the measured time of the last frame.
        /// </summary>
        public static float deltaTime { get { return 1f / 60; } }
        public static float time { get { return Engine.frameCount / 60f; } }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        static bool held, wasHeld;
        static Vector3 pointer;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysLastFrame = new HashSet<KeyCode>();

        /// <summary>The host's pointer, in screen pixels, for the coming frame.</summary>
        public static void SetPointer(bool down, Vector3 screenPosition) { held = down; pointer = screenPosition; }
        /// <summary>The host holds a key for the coming frame.</summary>
        public static void PressKey(KeyCode key) { keys.Add(key); }

        internal static void EndFrame() { wasHeld = held; keysLastFrame.Clear(); keysLastFrame.UnionWith(keys); keys.Clear(); }

        public static Vector3 mousePosition { get { return pointer; } }
        /// <summary>
        /// The button index is ignored in this stub, so every button reads the same state; Unity
        /// tracks each mouse button separately.
        /// </summary>
        public static bool GetMouseButton(int button) { return held; }
        public static bool GetMouseButtonDown(int button) { return held && !wasHeld; }
        public static bool GetMouseButtonUp(int button) { return !held && wasHeld; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysLastFrame.Contains(key); }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1280 by 720 in this stub, whereas Unity reports the real
        /// display or window.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    /// <summary>An orthographic camera: orthographicSize world units from the screen's centre to its top.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Returns any Camera found here, while Unity returns the first enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
        float unitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unitsPerPixel, c.y + (p.y - Screen.height / 2f) * unitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / unitsPerPixel + Screen.width / 2f, (p.y - c.y) / unitsPerPixel + Screen.height / 2f, p.z - c.z);
        }
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>The data folder that the host names.</summary>
        public static string persistentDataPath { get; set; } = "data";
        public static void Quit() { Engine.quit = true; }
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }
    }

    /// <summary>Kept in PlayerPrefs.txt in the data folder, one key=value a line.</summary>
    public static class PlayerPrefs
    {
        static string loadedFrom;
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static void Load()
        {
            if (loadedFrom == file) return;
            loadedFrom = file;
            values.Clear();
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    int i = line.IndexOf('=');
                    if (i > 0) values[line.Substring(0, i)] = line.Substring(i + 1);
                }
        }

        public static string GetString(string key, string defaultValue)
        {
            Load();
            string v;
            return values.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Load();
            values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>Loads from the Resources folder beside the build's output: .txt gives a TextAsset, .png a Texture2D.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            string name = Path.GetFileName(path);
            if (File.Exists(file + ".txt")) return new TextAsset { name = name, text = File.ReadAllText(file + ".txt") };
            if (!File.Exists(file + ".png")) return null;
            using (FileStream stream = File.OpenRead(file + ".png"))
            {
                Png png = Png.Open(stream);
                // Only the PNG's width and height are read, so the texture holds no pixels, unlike
                // Unity, which loads the image contents.
                return new Texture2D(png.Width, png.Height, TextureFormat.RGBA32, false) { name = name };
            }
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public enum TextureFormat { RGB24, RGBA32 }

    /// <summary>There is no renderer: ReadPixels leaves the pixels blank.</summary>
    public class Texture2D : Object
    {
        readonly TextureFormat format;
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            this.format = format;
        }

        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            PngBuilder builder = PngBuilder.Create(width, height, format != TextureFormat.RGB24);
            using (MemoryStream stream = new MemoryStream())
            {
                builder.Save(stream);
                return stream.ToArray();
            }
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // The rect and pivot are ignored in this stub, while Unity uses them to cut and anchor
            // the sprite.
            return new Sprite { texture = texture, name = "" };
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
        public float length = 0.5f;
    }

    /// <summary>Keeps what plays; a clip that does not loop ends after its length.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true, loop;
        bool playing;
        float startedAt;

        public bool isPlaying { get { return playing && clip != null && (loop || Time.time - startedAt < clip.length); } }
        public void Play() { playing = true; startedAt = Time.time; }
        public void Pause() { playing = false; }
        public void Stop() { playing = false; }
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    /// <summary>Keeps its bools; no animation runs.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
        /// <summary>
        /// Always returns normalizedTime 0 in this stub, while Unity's value advances as the state
        /// plays.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
        /// <summary>The parameters that are true, for the host's look.</summary>
        public IEnumerable<string> trueBools { get { return bools.Where(p => p.Value).Select(p => p.Key); } }
    }

    /// <summary>Keeps the name of the clip it last played.</summary>
    public class Animation : Behaviour
    {
        public string lastPlayed;
        public bool Play(string animation) { lastPlayed = animation; return true; }
    }

    public class Rigidbody2D : Component { }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public abstract class Collider2D : Behaviour
    {
        public abstract bool OverlapPoint(Vector2 point);
        internal abstract Vector2[] Corners();

        /// <summary>Separating-axis test of the two boxes.</summary>
        internal bool Overlaps(Collider2D other)
        {
            Vector2[] a = Corners(), b = other.Corners();
            foreach (Vector2[] box in new[] { a, b })
                for (int i = 0; i < 2; i++)
                {
                    Vector2 axis = new Vector2(box[i + 1].x - box[i].x, box[i + 1].y - box[i].y);
                    Func<Vector2, float> project = p => p.x * axis.x + p.y * axis.y;
                    if (a.Max(project) < b.Min(project) || b.Max(project) < a.Min(project)) return false;
                }
            return true;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 local = transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z));
            return Math.Abs(local.x - offset.x) <= size.x / 2 && Math.Abs(local.y - offset.y) <= size.y / 2;
        }

        internal override Vector2[] Corners()
        {
            float w = size.x / 2, h = size.y / 2;
            return new[] { new Vector2(-w, -h), new Vector2(w, -h), new Vector2(w, h), new Vector2(-w, h) }
                .Select(c => (Vector2)transform.TransformPoint(new Vector3(offset.x + c.x, offset.y + c.y, 0))).ToArray();
        }
    }

    public class WWWForm
    {
        /// <summary>The binary fields added: field name, file name and contents.</summary>
        public readonly List<(string field, string fileName, byte[] contents)> files = new List<(string, string, byte[])>();
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) { files.Add((fieldName, fileName, contents)); }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame : YieldInstruction { }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class HideInInspector : Attribute { }
    public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}
