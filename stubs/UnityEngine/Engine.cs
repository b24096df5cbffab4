// Stand-in for the Unity engine (not Unity's code): values, maths, platform, resources, assets, sound
// and UI, with only the members the game's scripts call. Nothing is drawn or heard: a sound or an
// image only keeps its state for the scripts to read.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    /// <summary>Keeps the rotation as Euler angles, each in 0 to 360.</summary>
    public struct Quaternion
    {
        private Vector3 angles;

        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { angles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) }; }
        public Vector3 eulerAngles { get { return angles; } }

        private static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0f ? angle + 360f : angle;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public static class Mathf
    {
        public static float PingPong(float t, float length)
        {
            // For a negative t, % keeps the sign, so the result can fall below 0 here, unlike
            // Unity, which first wraps t into 0 to 2 × length.
            float r = t % (length * 2f);
            return length - Math.Abs(r - length);
        }

        public static int Clamp(int value, int min, int max) { return Math.Min(Math.Max(value, min), max); }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) { return generator.Next(minInclusive, maxExclusive); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum SystemLanguage { Russian, English, Spanish, Unknown }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "ru": return SystemLanguage.Russian;
                    case "en": return SystemLanguage.English;
                    case "es": return SystemLanguage.Spanish;
                    // Any other language gives Unknown here, where Unity has a value for each
                    // language it knows, such as German.
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>Read from the machine's network state at start; a run may set it to drop the connection.</summary>
        public static NetworkReachability internetReachability { get; set; } =
            NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
    }

    public sealed class HideInInspector : Attribute { }

    public sealed class TextAsset : Object
    {
        public string text;
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        /// <summary>Reads Resources/path.* beside the built assembly as a TextAsset; null when there is none.</summary>
        public static Object Load(string path)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, path + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) };
        }
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            // channels and stream are ignored here and the clip holds no samples; length is
            // samples divided by frequency, as in Unity.
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public float spatialBlend;
        public bool ignoreListenerPause;
        private bool playing;

        /// <summary>
        /// isPlaying stays true after the clip's length has passed, until Stop, unlike Unity, where
        /// a source that is not looping stops at the clip's end.
        /// </summary>
        public bool isPlaying { get { return playing && (ignoreListenerPause || !AudioListener.pause); } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Slider : Behaviour { }
}
