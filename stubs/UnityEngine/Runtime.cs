// Stand-in for the engine's runtime services: Application, Debug (printed to the console and
// raised on Application.logMessageReceived), Random, PlayerPrefs (kept in a file under
// persistentDataPath), Screen, LayerMask (the project's layer names, absent with its settings,
// are given free layer numbers on first use) and scenes (empty scenes: scene files are absent).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Static services that hold process-wide state. Debug writes each message to the console and
    /// then hands it to Application's logMessageReceived. Random replays draws from a seeded
    /// System.Random so that its state can be saved and restored. PlayerPrefs reads its file on
    /// first access and writes it only on Save. SceneManager keeps scenes in a table keyed by
    /// handle, which Scene values look up on each property read.
    /// </summary>
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, Russian = 30, Spanish = 34, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event Action quitting;

        static string persistent = Path.Combine(Path.GetTempPath(), "game-persistent");
        /// <summary>The stand-in lets the player and tests point these at a folder.</summary>
        public static string persistentDataPath { get { Directory.CreateDirectory(persistent); return persistent; } set => persistent = value; }
        public static string streamingAssetsPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
        public static string dataPath { get; set; } = Directory.GetCurrentDirectory();
        public static string temporaryCachePath => Path.GetTempPath();
        public static bool isPlaying => true;
        /// <summary>
        /// isEditor, platform and systemLanguage are fixed values here, unlike Unity, which reports
        /// the running platform and system language.
        /// </summary>
        public static bool isEditor => false;
        public static bool isMobilePlatform => false;
        public static bool isFocused => true;
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage => SystemLanguage.English;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string version { get; set; } = "1.0";
        public static string identifier { get; set; } = "com.game";
        public static string productName { get; set; } = "Game";
        public static string unityVersion => "2021.3";

        /// <summary>Nothing opens a browser here: the URL is logged.</summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

        public static void Quit() => Quit(0);
        public static void Quit(int exitCode)
        {
            quitting?.Invoke();
            Engine.Quit();
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);
    }

    public static class Debug
    {
        public static bool isDebugBuild => true;
        public static ILogger unityLogger { get; } = new Logger();

        public static void Log(object message) => Write(LogType.Log, message);
        /// <summary>
        /// The context object is ignored, unlike Unity, which links the message to that object in
        /// the editor console.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogException(Exception exception) => Write(LogType.Exception, exception, exception?.StackTrace ?? "");
        public static void LogException(Exception exception, Object context) => LogException(exception);
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }
        /// <summary>
        /// DrawLine and DrawRay do nothing, unlike Unity, which draws them in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0, bool depthTest = true) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0, bool depthTest = true) { }
        public static void Break() { }

        static void Write(LogType type, object message, string stack = "")
        {
            string text = message?.ToString() ?? "Null";
            string prefix = type == LogType.Log ? "" : type + ": ";
            Console.WriteLine(prefix + text);
            Application.RaiseLog(text, stack, type);
        }

        /// <summary>
        /// logEnabled and filterLogType are stored, but Write never reads them, unlike Unity, where
        /// they suppress or filter messages.
        /// </summary>
        sealed class Logger : ILogger
        {
            public bool logEnabled { get; set; } = true;
            public LogType filterLogType { get; set; } = LogType.Log;
        }
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();

        [Serializable]
        public struct State { internal int seed, draws; }
        static int seedValue = Environment.TickCount, draws;

        /// <summary>
        /// The same seed gives a different sequence from Unity's, because the draws come from
        /// System.Random.
        /// </summary>
        public static void InitState(int seed) { seedValue = seed; draws = 0; rng = new System.Random(seed); }
        public static State state
        {
            get => new State { seed = seedValue, draws = draws };
            set { InitState(value.seed); for (int i = 0; i < value.draws; i++) Next(); }
        }

        static double Next() { draws++; return rng.NextDouble(); }
        public static float value => (float)Next();
        /// <summary>
        /// The maximum is never returned because NextDouble is below 1, unlike Unity's float Range,
        /// which includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)Next() * (max - min);
        public static int Range(int min, int max) => max <= min ? min : min + (int)Math.Floor(Next() * (max - min));
        public static Vector2 insideUnitCircle { get { var a = Next() * Math.PI * 2; var r = Math.Sqrt(Next()); return new Vector2((float)(Math.Cos(a) * r), (float)(Math.Sin(a) * r)); } }
        public static Vector3 onUnitSphere
        {
            get
            {
                double z = Next() * 2 - 1, a = Next() * Math.PI * 2, r = Math.Sqrt(1 - z * z);
                return new Vector3((float)(r * Math.Cos(a)), (float)(r * Math.Sin(a)), (float)z);
            }
        }
        public static Vector3 insideUnitSphere => onUnitSphere * (float)Math.Pow(Next(), 1.0 / 3);
        public static Quaternion rotation => Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f));
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
                    }
                return values;
            }
        }

        public static void SetInt(string key, int value) => Values[key] = "i" + value;
        public static void SetFloat(string key, float value) => Values[key] = "f" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture);
        public static void SetString(string key, string value) => Values[key] = "s" + value;
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v[0] == 'i' ? int.Parse(v.Substring(1)) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out var v) && v[0] == 'f' ? float.Parse(v.Substring(1), System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v[0] == 's' ? v.Substring(1) : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void DeleteAll() => Values.Clear();
        /// <summary>
        /// Values reach the file only through Save, unlike Unity, which also writes PlayerPrefs
        /// when the application quits.
        /// </summary>
        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
    }

    public enum ScreenOrientation { Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

    public static class Screen
    {
        /// <summary>The stand-in's screen is 1920x1080 unless a caller sets it.</summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static float dpi { get; set; } = 326;
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static Rect safeArea => new Rect(0, 0, width, height);
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }

    public struct LayerMask
    {
        int mask;
        public int value { get => mask; set => mask = value; }
        public static implicit operator int(LayerMask m) => m.mask;
        public static implicit operator LayerMask(int i) => new LayerMask { mask = i };

        static readonly string[] names = new string[32];
        static LayerMask()
        {
            names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
        }

        public static int NameToLayer(string layerName)
        {
            int i = Array.IndexOf(names, layerName);
            if (i >= 0 || string.IsNullOrEmpty(layerName)) return i;
            for (i = 8; i < 32; i++)
                if (names[i] == null) { names[i] = layerName; return i; }
            return -1;
        }

        public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? names[layer] ?? "" : "";

        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal int handleValue;
        public int handle => handleValue;
        public string name => SceneManager.Info(this)?.name;
        /// <summary>
        /// path gives the scene name and buildIndex is always -1, unlike Unity, which gives the
        /// asset path and the build settings index.
        /// </summary>
        public string path => SceneManager.Info(this)?.name;
        public int buildIndex => -1;
        public bool isLoaded => SceneManager.Info(this)?.loaded ?? false;
        public bool IsValid() => SceneManager.Info(this) != null;
        public int rootCount => GetRootGameObjects().Length;
        public GameObject[] GetRootGameObjects()
        {
            int h = handleValue;
            return GameObject.SceneObjects().Where(g => g.transform.parent == null && g.sceneValue.handleValue == h).ToArray();
        }
        public static bool operator ==(Scene a, Scene b) => a.handleValue == b.handleValue;
        public static bool operator !=(Scene a, Scene b) => a.handleValue != b.handleValue;
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => handleValue;
    }

    /// <summary>Scene files are absent: a loaded scene is an empty scene of that name.</summary>
    public static class SceneManager
    {
        internal sealed class SceneInfo { public string name; public bool loaded; }
        static readonly Dictionary<int, SceneInfo> scenes = new Dictionary<int, SceneInfo> { [1] = new SceneInfo { name = "Main", loaded = true } };
        static int active = 1, nextHandle = 2;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        internal static SceneInfo Info(Scene s) => scenes.TryGetValue(s.handleValue, out var i) ? i : null;
        public static int sceneCount => scenes.Count;
        public static Scene GetActiveScene() => new Scene { handleValue = active };
        public static Scene GetSceneAt(int index) => new Scene { handleValue = scenes.Keys.ElementAt(index) };
        public static Scene GetSceneByName(string name) => new Scene { handleValue = scenes.FirstOrDefault(p => p.Value.name == name).Key };

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.IsValid()) return false;
            var old = GetActiveScene();
            active = scene.handleValue;
            activeSceneChanged?.Invoke(old, scene);
            return true;
        }

        /// <summary>
        /// The scene is swapped at once, unlike Unity, where LoadScene completes in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Load(sceneName, mode);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => Load("Scene" + sceneBuildIndex, mode);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            var op = new AsyncOperation();
            Engine.NextFrame(() => { Load(sceneName, mode); op.Finish(); });
            return op;
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            var op = new AsyncOperation();
            Engine.NextFrame(() => { Unload(scene); op.Finish(); });
            return op;
        }

        internal static Scene Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                foreach (var h in scenes.Keys.ToList()) Unload(new Scene { handleValue = h });
            var scene = new Scene { handleValue = nextHandle++ };
            scenes[scene.handleValue] = new SceneInfo { name = name, loaded = true };
            if (mode == LoadSceneMode.Single) SetActiveScene(scene);
            sceneLoaded?.Invoke(scene, mode);
            return scene;
        }

        internal static void Unload(Scene scene)
        {
            if (!scene.IsValid()) return;
            foreach (var go in scene.GetRootGameObjects())
                if (!go.dontDestroy) go.DestroyNow();
            scenes.Remove(scene.handleValue);
            sceneUnloaded?.Invoke(scene);
        }
    }
}
