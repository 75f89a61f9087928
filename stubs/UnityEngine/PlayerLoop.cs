// Stand-in for the Unity engine, not Unity itself: its player loop, scene loading, settings,
// time and the UI fields the game's scripts use. The host (example/) hands it the scenes and
// runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float step = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string sceneName;
        internal static int? pending;
        // Scaled game time; decimal, so that a wait of N seconds ends after N seconds of frames.
        static decimal time;
        static readonly List<(decimal due, Action run)> timers = new List<(decimal due, Action run)>();

        // A scene asked for in the last frame is switched to as it ends, before this one starts.
        public static void Frame()
        {
            if (pending != null)
            {
                Load(pending.Value);
            }
            time += (decimal)Time.deltaTime;
            Begin();
            foreach (var script in Scripts().Where(s => s.enabled && s.started))
            {
                Call(script, "Update");
            }
            foreach (var timer in timers.Where(t => t.due <= time).ToList())
            {
                timers.Remove(timer);
                timer.run();
            }
        }

        static void Load(int buildIndex)
        {
            var scene = SceneManagement.SceneManager.scenes[buildIndex];
            pending = null;
            objects.Clear();
            timers.Clear();
            sceneName = scene.name;
            scene.build();
        }

        static void Begin()
        {
            var scripts = Scripts();
            foreach (var script in scripts.Where(s => !s.awoken))
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            foreach (var script in scripts.Where(s => s.enabled && !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        internal static void After(float seconds, Action run)
        {
            timers.Add((time + (decimal)seconds, run));
        }

        internal static void Step(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                After(routine.Current is WaitForSeconds wait ? wait.seconds : 0, () => Step(routine));
            }
        }

        // Finds the method by name, private ones too; an exception in it is logged, as Unity does.
        internal static void Call(object target, string methodName, object value = null)
        {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime => PlayerLoop.step * timeScale;
    }

    public static class Debug
    {
        // Unity's log, not the screen.
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Random
    {
        static readonly System.Random generator = new System.Random();

        // Excludes max, as Unity's integer Range does.
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Application
    {
        public static bool isQuitting;

        public static void Quit()
        {
            isQuitting = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Opening " + url);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build list, handed in by the host: each build index's name and the code that makes its objects.
        public static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string name, Action build)>();

        // The switch happens at the end of the frame, so the caller's next lines still run.
        public static void LoadScene(int sceneBuildIndex)
        {
            PlayerLoop.pending = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(scenes.First(s => s.Value.name == sceneName).Key);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
