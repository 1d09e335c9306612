// Stand-in for Unity's value types, services and plain components: Vector3, Color, Time, Debug,
// Application, PlayerPrefs, Resources, Sprite, SpriteRenderer, Animator, AudioSource and AudioClip.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public static Vector3 one
        {
            get { return new Vector3(1f, 1f, 1f); }
        }

        public Vector3(float x, float y, float z = 0f)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 v, float f)
        {
            return new Vector3(v.x * f, v.y * f, v.z * f);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            // t is not clamped, so values outside 0 to 1 extrapolate, unlike Unity's Vector3.Lerp,
            // which clamps t to that range.
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public static Color white
        {
            get { return new Color(1f, 1f, 1f, 1f); }
        }

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime
        {
            get { return Engine.frameTime * timeScale; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print(message?.ToString());
        }
    }

    public enum SystemLanguage
    {
        ChineseSimplified,
        English,
        Japanese,
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    public static class Application
    {
        // From LANG: ja... Japanese, zh... ChineseSimplified, else English.
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? string.Empty;
                if (lang.StartsWith("ja"))
                {
                    return SystemLanguage.Japanese;
                }
                return lang.StartsWith("zh") ? SystemLanguage.ChineseSimplified : SystemLanguage.English;
            }
        }

        public static NetworkReachability internetReachability
        {
            // Always reports a local network, unlike Unity, which reports the device's actual
            // connection, including NotReachable.
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static void OpenURL(string url)
        {
            // Only prints the URL, where Unity opens it in the default browser or handling app.
            Engine.Print("[url] " + url);
        }
    }

    // Every change is written at once to PlayerPrefs.txt under UNITY_PERSISTENT_DATA_PATH
    // (default ~/.local/share/Game), so a save outlives the program.
    public static class PlayerPrefs
    {
        private static string loadedFrom;
        private static Dictionary<string, int> values = new Dictionary<string, int>();

        private static string FilePath
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "Game");
                }
                return Path.Combine(folder, "PlayerPrefs.txt");
            }
        }

        private static Dictionary<string, int> Values()
        {
            string file = FilePath;
            if (file != loadedFrom)
            {
                loadedFrom = file;
                values = File.Exists(file)
                    ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1], CultureInfo.InvariantCulture))
                    : new Dictionary<string, int>();
            }
            return values;
        }

        private static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
            File.WriteAllLines(loadedFrom, values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Only int values are kept, where Unity's PlayerPrefs also stores floats and strings.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values().TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values().Clear();
            Save();
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();

        // A prefab's layout, built once as a template outside the scene; null when there is none.
        public static Object Load(string path)
        {
            if (!templates.TryGetValue(path, out GameObject template))
            {
                string file = Path.Combine(Layout.Assets, "Resources", path + ".txt");
                template = File.Exists(file) ? Layout.BuildTemplate(file) : null;
                templates[path] = template;
            }
            return template;
        }

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(AudioClip))
            {
                string file = Path.Combine(Layout.Assets, "Resources", path + ".wav");
                // Only a .wav file counts as a clip here; Unity's Resources also loads other audio
                // formats such as .ogg and .mp3.
                return File.Exists(file) ? new AudioClip { name = Path.GetFileName(path) } as T : null;
            }
            return Load(path) as T;
        }

        // The placeholder sprites of a folder, by file name.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(Layout.Assets, "Resources", path);
            if (!Directory.Exists(folder))
            {
                return new T[0];
            }
            return Directory.GetFiles(folder, "*.png").OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new Sprite { name = Path.GetFileNameWithoutExtension(f) } as T).ToArray();
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    // The animator controller asset: each trigger's animation events from the layout. Copies of
    // an animator share it, as Unity's copies share the asset.
    public class RuntimeAnimatorController : Object
    {
        internal readonly Dictionary<string, List<(string method, float time)>> clips = new Dictionary<string, List<(string, float)>>();
    }

    // SetTrigger(TRIGGER) sends each of the trigger's animation events from the layout to the
    // animator's object at its time, as the clip would.
    public class Animator : Behaviour
    {
        [SerializeField]
        internal RuntimeAnimatorController controller = new RuntimeAnimatorController();

        public void SetTrigger(string name)
        {
            // A trigger name missing from clips throws KeyNotFoundException here, unlike Unity,
            // which logs a warning and goes on.
            foreach ((string method, float time) in controller.clips[name])
            {
                Engine.ScheduleAnimationEvent(this, method, time);
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;

        public void Play()
        {
            if (clip != null)
            {
                // Play ignores volume and loop and only prints the clip's name; no audio is
                // produced.
                Engine.Print("[bgm] " + clip.name);
            }
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f)
        {
            if (oneShot != null)
            {
                Engine.Print("[se] " + oneShot.name);
            }
        }

        public void Stop()
        {
            if (clip != null)
            {
                Engine.Print("[bgm] " + clip.name + " stopped");
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene loads at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}

namespace UnityEngine.Analytics
{
    // Stand-in for Unity Analytics: prints the event instead of sending it.
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData = null)
        {
            string data = eventData == null ? string.Empty : " " + string.Join(" ", eventData.Select(p => p.Key + "=" + p.Value));
            Engine.Print("[analytics] " + customEventName + data);
        }
    }
}

namespace UnityEngine.Networking
{
    // Stand-in for Unity's networking namespace, which TitleManager imports and nothing calls.
    public class UnityWebRequest
    {
    }
}
