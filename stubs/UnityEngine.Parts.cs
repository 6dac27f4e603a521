// Stand-in for Unity's built-in components and services (UnityEngine): materials and renderers,
// box colliders, lights, the animator, the speaker, PlayerPrefs, GUI labels and touch input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        bool ownMaterial;

        // Reading gives this renderer its own copy of the shared material.
        public Material material {
            get {
                if (!ownMaterial) {
                    // The copy keeps the same name, whereas Unity adds " (Instance)" to the name
                    // of such a copy.
                    sharedMaterial = new Material(sharedMaterial);
                    ownMaterial = true;
                }
                return sharedMaterial;
            }
            set {
                sharedMaterial = value;
                ownMaterial = false;
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer { }

    // A box of this size around its object.
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            // Only position and size count: unlike Unity's BoxCollider, the box ignores rotation
            // and the transform's scale.
            return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y && Math.Abs(d.z) * 2 < size.z + other.size.z;
        }
    }

    public class Light : Component
    {
        public Color color = Color.white;
    }

    // Keeps the parameters it is given; nothing is drawn.
    public class Animator : Component
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;

        public override string ToString() => string.Join(" ", parameters.Where(p => p.Value is true).Select(p => p.Key));
    }

    public class Animation : Component { }

    public class AudioClip : Object
    {
        public readonly float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    // The speaker: each play prints one line and lasts the clip's length.
    public class AudioSource : Component
    {
        float until;

        public bool isPlaying => Engine.time < until;

        public void PlayOneShot(AudioClip clip)
        {
            until = Math.Max(until, Engine.time + clip.length);
            Console.WriteLine("speaker: " + clip.name);
        }

        public void Stop()
        {
            if (isPlaying) Console.WriteLine("speaker: stopped");
            until = 0;
        }
    }

    // Kept in a file in the working folder, written on each change.
    public static class PlayerPrefs
    {
        static string file = "playerprefs.txt";
        static Dictionary<string, object> values;

        public static string path {
            get => file;
            set {
                file = value;
                values = null;
            }
        }

        static Dictionary<string, object> Values {
            get {
                if (values == null) {
                    values = new Dictionary<string, object>();
                    foreach (var line in File.Exists(file) ? File.ReadAllLines(file) : new string[0]) {
                        string[] p = line.Split('\t');
                        values[p[0]] = p[1] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture) : p[1] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        static void Set(string key, object value)
        {
            if (Values.TryGetValue(key, out object was) && was.Equals(value)) return;
            values[key] = value;
            File.WriteAllLines(file, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : v.Value is float ? "float" : "string") + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", v.Value)));
        }
    }

    public class GUIStyle
    {
        public int fontSize;
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
    }

    // Labels drawn this frame.
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static readonly List<string> labels = new List<string>();

        /// <summary>
        /// Position and style are ignored. Only the text is kept, until Engine.Step clears the list
        /// before the next OnGUI round.
        /// </summary>
        public static void Label(Rect position, string text) => labels.Add(text);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    // The host puts this frame's fingers in touches.
    public static class Input
    {
        public static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }
}
