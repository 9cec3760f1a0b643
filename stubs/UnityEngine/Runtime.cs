// Engine stand-in: Unity's frame loop, time, input, scenes, saved preferences and settings, run by
// a host (the example or the tests) through EngineHost instead of by the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>What only the host and the tests need: scenes, frames, input, triggers, a clean world.</summary>
    public static class EngineHost
    {
        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float due, repeat;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>(), coroutines = new List<Invocation>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>(), nextAxes = new Dictionary<string, float>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        internal static bool building, inFrame;
        static int frameCount, pendingLevel = -1;

        /// <summary>The PlayerPrefs file; null keeps them in memory only.</summary>
        public static string PrefsFile;
        public static bool QuitRequested;
        public static IEnumerable<GameObject> Objects => objects.ToList();

        public static void AddScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

        public static void PressKey(KeyCode key) => pressed.Add(key);

        public static void SetAxis(string axis, float value) => nextAxes[axis] = value;

        /// <summary>Runs frames of 1/30 s for that long.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 30); i > 0; i--)
                Frame(1f / 30);
        }

        public static void Frame(float step)
        {
            frameCount++;
            inFrame = true;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            (keysDown, pressed) = (pressed, new HashSet<KeyCode>());
            (axes, nextAxes) = (nextAxes, new Dictionary<string, float>());
            var live = Behaviours();
            foreach (var b in live.Where(b => b.on && !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (var b in live.Where(b => b.on && b.started))
                b.Send("Update");
            foreach (var i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
            {
                if (i.repeat < 0 || i.owner.destroyed)
                    invokes.Remove(i);
                else
                    i.due += i.repeat;
                if (!i.owner.destroyed)
                    i.owner.Send(i.method);
            }
            foreach (var c in coroutines.ToList())
            {
                if (!c.owner.on)
                    coroutines.Remove(c);
                else if (c.frame < frameCount && c.due <= Time.time)
                {
                    coroutines.Remove(c);
                    Resume(c);
                }
            }
            foreach (var b in Behaviours().Where(b => b.on && b.GetComponent<Animator>() != null))
                b.Send("OnAnimatorIK", 0);
            foreach (var op in loads.ToList())
            {
                // Progress rises by 0.25 a frame and stops at 0.9, and the scene loads once it
                // gets there. Unity's progress reaches 1 when an activated load finishes.
                op.progress = Math.Min(0.9f, op.progress + 0.25f);
                if (op.progress >= 0.9f)
                    pendingLevel = op.level;
            }
            inFrame = false;
            if (pendingLevel >= 0)
                Load(pendingLevel);
        }

        /// <summary>Physics' part: the other object enters the target's trigger.</summary>
        public static void Trigger(GameObject target, GameObject other)
        {
            var collider = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
            foreach (var b in target.components.OfType<MonoBehaviour>().Where(b => b.on).ToList())
                b.Send("OnTriggerEnter", collider);
        }

        /// <summary>Destroys every object and forgets time, invokes, loads and in-memory preferences.</summary>
        public static void Reset()
        {
            objects.Where(g => g.transform.parent == null).ToList().ForEach(Object.Destroy);
            invokes.Clear();
            coroutines.Clear();
            loads.Clear();
            pendingLevel = -1;
            Time.time = 0;
            Time.timeScale = 1;
            PlayerPrefs.values = null;
            QuitRequested = false;
            AudioListener.volume = 1;
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static void Refresh(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                b.Refresh();
            foreach (Transform child in g.transform)
                Refresh(child.gameObject);
        }

        internal static void Resume(Invocation c)
        {
            if (!c.routine.MoveNext())
                return;
            c.frame = frameCount;
            c.due = Time.time + ((c.routine.Current as WaitForSeconds)?.seconds ?? 0);
            coroutines.Add(c);
        }

        internal static void RequestLoad(int level)
        {
            if (inFrame)
                pendingLevel = level;
            else
                Load(level);
        }

        // Ends the scene: every object not kept is destroyed, then the new scene is built and woken.
        // A level that is not in the build is not loaded: an error is printed and the current scene stays.
        static void Load(int level)
        {
            pendingLevel = -1;
            loads.Clear();
            if (!scenes.ContainsKey(level))
            {
                Console.WriteLine("Error: scene " + level + " is not in the build; not loaded");
                return;
            }
            objects.Where(g => g.transform.parent == null && !g.kept).ToList().ForEach(Object.Destroy);
            Application.loadedLevel = level;
            Application.loadedLevelName = scenes[level].name;
            building = true;
            try { scenes[level].build(); }
            finally { building = false; }
            objects.Where(g => g.transform.parent == null).ToList().ForEach(Refresh);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { None = 0, Escape = 27, Space = 32 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => EngineHost.keysDown.Contains(key);
        /// <summary>
        /// An axis that was never set reads as 0. Unity throws for an axis that is not set up in
        /// the input settings.
        /// </summary>
        public static float GetAxis(string axisName) => EngineHost.axes.TryGetValue(axisName, out var v) ? v : 0;
    }

    /// <summary>Saved values, kept in EngineHost.PrefsFile as lines such as "int Cash=5000".</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null)
                    return values;
                values = new Dictionary<string, object>();
                if (EngineHost.PrefsFile != null && File.Exists(EngineHost.PrefsFile))
                    foreach (var line in File.ReadAllLines(EngineHost.PrefsFile).Where(l => l.Contains('=')))
                    {
                        var kind = line.Substring(0, line.IndexOf(' '));
                        var key = line.Substring(kind.Length + 1, line.IndexOf('=') - kind.Length - 1).Trim();
                        var text = line.Substring(line.IndexOf('=') + 1);
                        values[key] = kind == "int" ? int.Parse(text, CultureInfo.InvariantCulture)
                            : kind == "float" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
                    }
                return values;
            }
        }

        static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

        /// <summary>
        /// Rewrites the whole file on every Set, so values persist at once. Unity writes
        /// preferences to disk on Save or when the application quits.
        /// </summary>
        static void Set(string key, object value)
        {
            Values[key] = value;
            if (EngineHost.PrefsFile != null)
                File.WriteAllLines(EngineHost.PrefsFile, values.Select(p =>
                    (p.Value is int ? "int " : p.Value is float ? "float " : "string ") + p.Key + "=" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
    }

    public class AsyncOperation
    {
        internal int level;
        public float progress { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(int index) => EngineHost.RequestLoad(index);

        public static AsyncOperation LoadLevelAsync(int index)
        {
            var op = new AsyncOperation { level = index };
            EngineHost.loads.Add(op);
            return op;
        }

        /// <summary>
        /// Only prints the address; Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Open " + url);

        /// <summary>
        /// Prints and sets QuitRequested, and the caller keeps running. Unity ends the player.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("Quit");
            EngineHost.QuitRequested = true;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to the console rather than to Unity's log.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class QualitySettings
    {
        static int level;
        /// <summary>
        /// applyExpensiveChanges is ignored, and nothing but the stored index changes. Unity
        /// applies the level's settings.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true)
        {
            level = index;
            Console.WriteLine("Quality level " + index);
        }
        public static int GetQualityLevel() => level;
    }

    public static class Screen
    {
        /// <summary>
        /// Both cursor settings are plain fields with no effect. In Unity they hide or lock the
        /// cursor.
        /// </summary>
        public static bool lockCursor;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }
}
