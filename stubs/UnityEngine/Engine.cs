// Stand-in for the Unity engine (Unity itself cannot run here): the frame loop that calls the
// scripts' messages and coroutines, the scene loading, the host's contacts, time, input and the
// console. Engine is stand-in-only: the host (example/) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        // Where Debug.Log, print, sounds and scene loads write their lines.
        public static TextWriter Out = Console.Out;
        // The host's builder for each scene, run when that scene loads.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string SceneName { get; private set; }
        public static bool Ended { get; internal set; }
        public static double GameTime { get; private set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<KeyValuePair<GameObject, double>> destroys = new List<KeyValuePair<GameObject, double>>();
        private static readonly List<Contact> contacts = new List<Contact>();
        private static string pendingScene;
        private static long frame;

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public long frame;
        }

        private class Contact
        {
            public GameObject a, b;
            public bool entered, parted;
        }

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        // A new start: no scene, time 0, no input, the same random numbers.
        public static void Reset()
        {
            Clear();
            SceneName = null;
            pendingScene = null;
            GameTime = 0;
            Ended = false;
            Time.timeScale = 1f;
            Input.Clear();
            Random.Seed();
        }

        private static void Clear()
        {
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            contacts.Clear();
        }

        internal static void Write(string line)
        {
            Out.WriteLine(line);
        }

        internal static void Join(GameObject o)
        {
            objects.Add(o);
        }

        internal static void Load(string sceneName)
        {
            pendingScene = sceneName;
        }

        // Makes a prefab: takes the object and its children out of the scene, for Instantiate.
        public static void MakePrefab(GameObject o)
        {
            objects.Remove(o);
            foreach (Transform child in o.transform.children) MakePrefab(child.gameObject);
        }

        // The host's physics: a and b start or stop touching.
        public static void Touch(GameObject a, GameObject b)
        {
            contacts.Add(new Contact { a = a, b = b });
        }

        public static void Part(GameObject a, GameObject b)
        {
            foreach (Contact c in contacts)
                if ((c.a == a && c.b == b) || (c.a == b && c.b == a)) c.parted = true;
        }

        // One frame of FrameTime seconds of game time, scaled by Time.timeScale.
        public static void Step()
        {
            frame++;
            if (pendingScene != null)
            {
                Clear();
                SceneName = pendingScene;
                pendingScene = null;
                Write("scene " + SceneName);
                if (Scenes.TryGetValue(SceneName, out Action build)) build();
            }
            // Unlike Unity, deltaTime is not measured: every frame lasts exactly FrameTime times
            // timeScale, 0.02 seconds at scale 1, and FixedUpdate runs once per frame.
            Time.deltaTime = FrameTime * Time.timeScale;
            GameTime += Time.deltaTime;

            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                Send(b, "Awake", null);
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                Send(b, "Start", null);
            }
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour b in Behaviours()) Send(b, "FixedUpdate", null);
                foreach (Contact c in contacts.ToList())
                {
                    if (c.parted || c.a.destroyed || c.b.destroyed)
                    {
                        contacts.Remove(c);
                        if (c.entered) SendContact(c, "Exit");
                    }
                    else
                    {
                        SendContact(c, c.entered ? "Stay" : "Enter");
                        c.entered = true;
                    }
                }
            }
            foreach (MonoBehaviour b in Behaviours()) Send(b, "Update", null);

            foreach (Routine r in routines.ToList())
                if (r.frame < frame && GameTime + 1e-6 >= r.until && !Advance(r)) routines.Remove(r);

            foreach (KeyValuePair<GameObject, double> d in destroys.ToList())
                if (GameTime + 1e-6 >= d.Value)
                {
                    destroys.Remove(d);
                    TakeOut(d.Key);
                }
            routines.RemoveAll(r => r.owner.gameObject.destroyed);
            Input.EndFrame();
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        // Calls the script's own method of that name, as Unity does; an exception is printed
        // and the frame goes on.
        public static void Send(MonoBehaviour b, string message, object argument)
        {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                method.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Write(b.GetType().Name + "." + message + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        private static void SendContact(Contact c, string phase)
        {
            Collider2D colliderA = c.a.GetComponent<Collider2D>(), colliderB = c.b.GetComponent<Collider2D>();
            bool trigger = colliderA.isTrigger || colliderB.isTrigger;
            string message = (trigger ? "OnTrigger" : "OnCollision") + phase + "2D";
            foreach (MonoBehaviour b in c.a.components.OfType<MonoBehaviour>().ToList())
                Send(b, message, trigger ? colliderB : new Collision2D { gameObject = c.b });
            foreach (MonoBehaviour b in c.b.components.OfType<MonoBehaviour>().ToList())
                Send(b, message, trigger ? colliderA : new Collision2D { gameObject = c.a });
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Advance(r)) routines.Add(r);
        }

        // Runs the coroutine to its next yield; false once it has ended.
        private static bool Advance(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Write(r.owner.GetType().Name + " coroutine: " + e.GetType().Name + ": " + e.Message);
                return false;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.until = wait == null ? 0 : GameTime + wait.seconds;
            r.frame = frame;
            return true;
        }

        internal static void Destroy(GameObject o, float t)
        {
            destroys.Add(new KeyValuePair<GameObject, double>(o, GameTime + t));
        }

        private static void TakeOut(GameObject o)
        {
            // Unlike Unity, no OnDestroy or OnDisable message reaches the scripts of a destroyed
            // object.
            o.destroyed = true;
            objects.Remove(o);
            foreach (Transform child in o.transform.children) TakeOut(child.gameObject);
        }

        // Copies the object, its children and their components (fields copied) into the scene.
        internal static GameObject Instantiate(GameObject original, Vector3 position)
        {
            // Unlike Unity, which calls Awake on an active copy during Instantiate, the copy's
            // Awake and Start wait for the next Step.
            GameObject copy = Copy(original, null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            return copy;
        }

        private static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (Component c in original.components)
            {
                Component component = c.Copy();
                component.gameObject = copy;
                if (component is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(component);
            }
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode { A, D, LeftArrow, RightArrow }

    // The host holds and releases buttons and keys by name and sets axes: a button is down in
    // the frame after it is held, up in the frame after it is let go.
    public static class Input
    {
        private static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>
        /// An unknown axis or button name gives 0 or false here, where Unity throws an
        /// ArgumentException; GetAxis also returns the set value at once, without Unity's keyboard
        /// smoothing.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0f; }
        public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return up.Contains(buttonName); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }

        public static void Hold(string name) { if (held.Add(name)) down.Add(name); }
        public static void Release(string name) { if (held.Remove(name)) up.Add(name); }
        public static void SetAxis(string name, float value) { axes[name] = value; }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Clear()
        {
            held.Clear();
            axes.Clear();
            EndFrame();
        }
    }

    public static class Debug
    {
        /// <summary>
        /// A null message throws NullReferenceException here, where Unity logs "Null".
        /// </summary>
        public static void Log(object message) { Engine.Write(message.ToString()); }
    }

    public static class Application
    {
        /// <summary>
        /// Unlike a Unity player, which exits, Quit only sets Ended: the current frame finishes and
        /// the host stops reading commands.
        /// </summary>
        public static void Quit() { Engine.Ended = true; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
