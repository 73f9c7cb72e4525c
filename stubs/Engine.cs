// Stand-in for the Unity engine's running part (UnityEngine): Engine plays a scene's frames as the
// engine would, with time, input, the application, the log, PlayerPrefs, sound and sign-in
// (Social) around it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The host's handle on the engine: Reset starts the application anew, PlayFrame plays a frame.
    /// </summary>
    public static class Engine
    {
        class Routine
        {
            public IEnumerator steps;
            public float wait;
        }

        static List<Routine> routines = new List<Routine>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>
        /// Set by Application.Quit for the host to read.
        /// </summary>
        public static bool hasQuit;

        public static void Reset()
        {
            GameObject.scene.Clear();
            routines.Clear();
            pressed.Clear();
            PlayerPrefs.values.Clear();
            hasQuit = false;
        }

        /// <summary>
        /// The key is down for the next frame only.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>
        /// New scripts of active objects get Awake, OnEnable and Start, enabled scripts get Update,
        /// running coroutines go one step, and time moves on.
        /// </summary>
        public static void PlayFrame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
            MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
            List<MonoBehaviour> fresh = scripts.Where(s => !s.awoken).ToList();
            foreach (MonoBehaviour script in fresh)
            {
                script.awoken = true;
                script.Call("Awake");
                script.Call("OnEnable");
            }
            foreach (MonoBehaviour script in fresh)
            {
                script.Call("Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.enabled))
            {
                script.Call("Update");
            }
            foreach (Routine routine in routines.ToList())
            {
                routine.wait -= Time.deltaTime;
                if (routine.wait < 0.001f)
                {
                    Step(routine);
                }
            }
        }

        /// <summary>
        /// Runs a coroutine to its first yield at once, as StartCoroutine does.
        /// </summary>
        internal static void Run(IEnumerator steps)
        {
            Step(new Routine { steps = steps });
        }

        static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (routine.steps.MoveNext())
            {
                WaitForSeconds seconds = routine.steps.Current as WaitForSeconds;
                routine.wait = seconds == null ? 0f : seconds.seconds;
                routines.Add(routine);
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public const float deltaTime = 0.05f;

        static System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

        /// <summary>
        /// Real seconds since the start, which also move on within a frame.
        /// </summary>
        public static float realtimeSinceStartup
        {
            get { return (float)clock.Elapsed.TotalSeconds; }
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.down.Contains(key);
        }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get { return Directory.GetCurrentDirectory(); }
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Opens " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("The application quits");
            Engine.hasQuit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// Keeps the values in memory; Save writes each key to a file of that name in
    /// persistentDataPath, where a later start reads it.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> values = new Dictionary<string, string>();

        public static string GetString(string key)
        {
            string path = Path.Combine(Application.persistentDataPath, key);
            if (!values.ContainsKey(key) && File.Exists(path))
            {
                values[key] = File.ReadAllText(path);
            }
            return values.GetValueOrDefault(key, "");
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void Save()
        {
            foreach (KeyValuePair<string, string> pair in values)
            {
                File.WriteAllText(Path.Combine(Application.persistentDataPath, pair.Key), pair.Value);
            }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;

        public void Play()
        {
            Debug.Log("Plays " + clip.name + (loop ? ", looping" : ""));
        }
    }

    /// <summary>
    /// Sign-in: the local user signs in, and each Show prints which UI it opens.
    /// </summary>
    public static class Social
    {
        public static LocalUser localUser = new LocalUser();

        public static void ShowAchievementsUI()
        {
            Debug.Log("Shows the achievements UI");
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("Shows the leaderboard UI");
        }
    }

    public class LocalUser
    {
        public bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}
