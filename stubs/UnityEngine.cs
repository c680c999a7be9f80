// Stand-in for the Unity engine: only the members that the game and its host call.
// Engine plays the engine's own part for the host: the game clock, coroutines, frames and the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        class Routine { public IEnumerator it; public float at; }
        static List<Routine> routines = new List<Routine>();
        static List<Action> next_frame = new List<Action>();
        static float time;
        // what changed on screen since the last frame
        static Dictionary<string, object> changes = new Dictionary<string, object>();

        public static void reset() {
            routines.Clear(); next_frame.Clear(); changes.Clear(); time = 0;
        }
        public static void draw(GameObject g, string what, object value) {
            changes[g.name + "." + what] = value;
        }
        public static void later(Action a) { next_frame.Add(a); }
        public static void start(IEnumerator it) { step(new Routine { it = it }); }
        static void step(Routine r) {
            routines.Remove(r);
            if (!r.it.MoveNext()) return;
            // Only WaitForSeconds delays a coroutine here and anything else waits zero seconds;
            // coroutines resume only in advance, never in frame, whereas Unity resumes a yield
            // null on the next frame.
            r.at = time + ((r.it.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }
        // moves the game clock on, resuming each coroutine whose wait is over
        public static void advance(float seconds) {
            float end = time + seconds;
            Routine r;
            while ((r = routines.Where(x => x.at <= end).OrderBy(x => x.at).FirstOrDefault()) != null) {
                time = r.at;
                step(r);
            }
            time = end;
        }
        // runs what waits for the next frame, then prints what changed on screen
        public static void frame() {
            List<Action> now = next_frame;
            next_frame = new List<Action>();
            now.ForEach(a => a());
            foreach (var c in changes) Console.WriteLine(c.Key + ": " + c.Value);
            changes.Clear();
        }
    }

    public class GameObject {
        public string name;
        public bool activeSelf = true;
        List<Component> components = new List<Component>();

        public GameObject(string name) { this.name = name; }
        /// <summary>
        /// Unlike Unity, adding a component runs no Awake or Start here; Scene sends Start itself.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public void SetActive(bool value) {
            activeSelf = value;
            Engine.draw(this, "active", value);
        }
        // calls the method on every component that has it, private ones too
        public void SendMessage(string method, params object[] args) {
            Type[] types = args.Select(a => a.GetType()).ToArray();
            foreach (Component c in components.ToArray())
                c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null)?.Invoke(c, args);
        }
    }

    public class Component {
        public GameObject gameObject;
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component {
        public void StartCoroutine(string method) {
            Engine.start((IEnumerator)GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));
        }
    }

    public class WaitForSeconds {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Animator : Component {
        public Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetTrigger(string name) { set(name, "trigger"); }
        public void SetBool(string name, bool value) { set(name, value); }
        public void SetInteger(string name, int value) { set(name, value); }
        void set(string name, object value) {
            values[name] = value;
            Engine.draw(gameObject, name, value);
        }
    }

    // kept in a file beside the program, so the next start goes on from here
    public static class PlayerPrefs {
        static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, int> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) {
            values.TryGetValue(key, out int value);
            return value;
        }
        /// <summary>
        /// Each SetInt rewrites the whole file at once, where Unity keeps changes in memory until
        /// Save or quit.
        /// </summary>
        public static void SetInt(string key, int value) {
            values[key] = value;
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
        public static void DeleteAll() {
            values.Clear();
            File.Delete(file);
        }
    }

    public static class Random {
        static System.Random r = new System.Random();
        public static int Range(int min, int max) { return r.Next(min, max); }
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}

namespace UnityEngine.UI {
    public class Text : Component {
        string t = "";
        public string text {
            get { return t; }
            set { t = value; Engine.draw(gameObject, "text", value); }
        }
    }

    public class Button : Component {
        bool on = true;
        public bool interactable {
            get { return on; }
            set { on = value; Engine.draw(gameObject, "interactable", value); }
        }
    }
}
