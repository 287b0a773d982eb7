// Stand-in for the game engine's player loop, scenes, time, input, prefs and device. The host
// registers its scenes and runs frames; the audio, URL and quit device writes a line for each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string sceneToLoad;
        public static bool quit;

        public static float frameTime => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);

        // One frame: Start for each behaviour that is new to being active and enabled, Update for
        // each started one, then the Invoke calls that are due and a scene load that was asked for.
        public static void Frame()
        {
            Time.deltaTime = frameTime * Time.timeScale;
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started && Running(b)))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.started && Running(b)))
                behaviour.Call("Update");
            Time.time += Time.deltaTime;
            foreach (var invoke in invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).ToList())
            {
                invokes.Remove(invoke);
                invoke.behaviour.Call(invoke.method);
            }
            if (sceneToLoad != null)
            {
                var build = scenes[sceneToLoad];
                sceneToLoad = null;
                objects.Clear();
                invokes.Clear();
                build();
            }
        }

        static bool Running(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static void OpenURL(string url) => Console.WriteLine("open " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }

        public static void LoadLevelAsync(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    // Kept in a key=value file in the working directory, read at first use and written on each set.
    public static class PlayerPrefs
    {
        public const string file = "PlayerPrefs.txt";
        public static Dictionary<string, int> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => values.GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            values.Clear();
            File.Delete(file);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The current scene's objects are replaced at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
