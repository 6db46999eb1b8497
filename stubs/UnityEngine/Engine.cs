// A stand-in for the Unity engine: the frame loop in simulated time, the scenes the host registers,
// and a console that takes a person's commands in place of screen and mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        const float FrameTime = 0.02f;

        // A builder for each scene index; LoadScene runs it on an emptied scene.
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static TextWriter Out = System.Console.Out;
        public static bool HasQuit { get; set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> starting = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly Dictionary<Object, double> due = new Dictionary<Object, double>();
        internal static readonly List<string> buttons = new List<string>(), texts = new List<string>();
        internal static double now;
        internal static int? sceneToLoad;
        internal static string pendingButton;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;
        static string lastLine;

        // A prefab: copied by Instantiate, but not in the scene, so it gets no messages and no Find finds it.
        public static GameObject Prefab(string name) => new GameObject(name, true);

        public static void Load(int scene)
        {
            objects.ToList().ForEach(Remove);
            starting.Clear();
            coroutines.Clear();
            due.Clear();
            touching.Clear();
            buttons.Clear();
            texts.Clear();
            sceneToLoad = null;
            lastLine = null;
            Scenes[scene]();
        }

        public static void Frame()
        {
            frame++;
            // Each frame advances a fixed 0.02 s times timeScale and runs FixedUpdate once when
            // timeScale is above zero. In Unity, deltaTime is the measured frame time and
            // FixedUpdate may run zero or several times a frame.
            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            StartAll();
            if (Time.timeScale > 0)
            {
                SendAll("FixedUpdate");
                Physics();
            }

            SendAll("Update");
            foreach (Coroutine c in coroutines.ToList())
                if (c.owner.destroyed) coroutines.Remove(c);
                else if (c.frame < frame && now + 1e-6 >= c.resumeAt && c.owner.gameObject.activeInHierarchy && coroutines.Contains(c)) Step(c);
            SendAll("LateUpdate");
            buttons.Clear();
            texts.Clear();
            SendAll("OnGUI");
            pendingButton = null;
            foreach (var d in due.Where(d => d.Value <= now + 1e-6).ToList())
            {
                due.Remove(d.Key);
                Remove(d.Key);
            }

            if (sceneToLoad is int scene) Load(scene);
        }

        static void StartAll()
        {
            foreach (MonoBehaviour b in starting.ToList().Where(b => b.destroyed || Live(b)))
            {
                starting.Remove(b);
                b.started = !b.destroyed;
                if (b.started) Send(b, "Start");
            }
        }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !HasQuit; i++) Frame();
        }

        // A GUI button with that label returns true on the next GUI pass; else the newest active object
        // of that name is clicked: a Button, a Toggle, or a collider that takes OnMouseDown. Then 0.1 s plays.
        // Input comes after the Start of what appeared in the frame before, as in the engine.
        public static bool Click(string name)
        {
            StartAll();
            GameObject target = Active().LastOrDefault(o => o.name == name);
            if (buttons.Contains(name)) pendingButton = name;
            else if (target?.GetComponent<Button>() is Button button) button.onClick.Invoke();
            else if (target?.GetComponent<Toggle>() is Toggle toggle) toggle.onValueChanged.Invoke(toggle.isOn = !toggle.isOn);
            else if (target?.GetComponent<Collider>() != null) Tell(target, "OnMouseDown");
            else return false;
            Wait(0.1f);
            return true;
        }

        public static string ScreenText()
        {
            IEnumerable<string> controls = Active().Select(o =>
                o.GetComponent<Toggle>() is Toggle t ? $"[{o.name}: {(t.isOn ? "on" : "off")}]"
                : o.GetComponent<Button>() != null || (o.GetComponent<Collider>() != null && o.components.Any(c => Method(c, "OnMouseDown") != null)) ? $"[{o.name}]"
                : null).Where(c => c != null);
            return string.Join(Environment.NewLine, new[] { "--- screen ---", string.Join(" ", buttons.Select(b => $"[{b}]")) }
                .Concat(texts).Append(string.Join(" ", controls)).Where(l => l.Length > 0));
        }

        // Commands from the input, one a line, until quit or its end; the screen after each.
        public static void Play(TextReader input)
        {
            Wait(0.1f);
            Out.WriteLine(ScreenText());
            string line;
            while (!HasQuit && (line = input.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', 2);
                string argument = words.Length > 1 ? words[1].Trim() : "";
                if (words[0] == "click" && !Click(argument)) Out.WriteLine("nothing to click named " + argument);
                else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Wait(seconds);
                else if (words[0] == "show") Active().ToList().ForEach(o => Out.WriteLine(o.name + " " + o.transform.position));
                else if (words[0] == "quit") Application.Quit();
                else if (words[0] != "click") Out.WriteLine("commands: click NAME, wait SECONDS, show, quit");
                if (!HasQuit) Out.WriteLine(ScreenText());
            }

            Application.Quit();
        }

        internal static IEnumerable<GameObject> Active() => objects.Where(o => o.activeInHierarchy);

        internal static IEnumerable<T> Components<T>() => Active().SelectMany(o => o.components).OfType<T>();

        internal static void Print(string line)
        {
            // A line equal to the one printed last is dropped, unlike Unity, which logs every
            // call.
            if (line != lastLine) Out.WriteLine(line);
            lastLine = line;
        }

        // Awake and OnEnable for a component added to an active object; Start waits for the next frame.
        internal static void Wake(Component component)
        {
            if (!(component is MonoBehaviour b) || !component.gameObject.activeInHierarchy) return;
            Send(b, "Awake");
            if (b.enabled) Send(b, "OnEnable");
            starting.Add(b);
        }

        internal static Coroutine Step(Coroutine c)
        {
            bool more = false;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e, c.owner, "coroutine");
            }

            coroutines.Remove(c);
            if (!more) return c;
            c.frame = frame;
            c.resumeAt = c.routine.Current is WaitForSeconds wait ? now + wait.seconds : 0;
            coroutines.Add(c);
            return c;
        }

        static bool Live(MonoBehaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        static MethodInfo Method(Component c, string message)
        {
            Type type = c.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo m))
                methods[(type, message)] = m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            try
            {
                Method(b, message)?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, b, message);
            }
        }

        static void Report(Exception e, MonoBehaviour b, string where) =>
            Debug.LogError($"{e.GetType().Name} in {b.GetType().Name}.{where}: {e.Message}");

        static void Tell(GameObject o, string message, params object[] args)
        {
            foreach (Component c in o.components.ToList())
                if (c is MonoBehaviour b && b.started && Live(b)) Send(b, message, args);
        }

        static void SendAll(string message) => Active().ToList().ForEach(o => Tell(o, message));

        static void Physics()
        {
            // Bodies only turn, with no gravity, velocity or collision response, unlike Unity,
            // where a Rigidbody falls under gravity by default.
            foreach (Rigidbody body in Components<Rigidbody>())
                body.transform.rotation = Quaternion.Turn(body.angularVelocity.magnitude * FrameTime, body.angularVelocity) * body.transform.rotation;

            List<Collider> colliders = Components<Collider>().ToList();
            var overlapping = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            for (int j = i + 1; j < colliders.Count; j++)
                if (Overlap(colliders[i], colliders[j])) overlapping.Add((colliders[i], colliders[j]));

            // Any two colliders on active objects trigger each other as axis-aligned boxes that
            // ignore rotation. Unity needs one of them to be a trigger and a Rigidbody on either,
            // and it uses rotated shapes.
            foreach (var (a, b) in overlapping.Except(touching).ToList())
            {
                Tell(a.gameObject, "OnTriggerEnter", b);
                Tell(b.gameObject, "OnTriggerEnter", a);
            }

            foreach (var (a, b) in touching.Except(overlapping).Where(p => colliders.Contains(p.Item1) && colliders.Contains(p.Item2)).ToList())
            {
                Tell(a.gameObject, "OnTriggerExit", b);
                Tell(b.gameObject, "OnTriggerExit", a);
            }

            touching = overlapping;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position, reach = (a.size + b.size) / 2;
            return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
        }

        static void Remove(Object o)
        {
            if (o.destroyed) return;
            o.destroyed = true;
            if (!(o is GameObject g)) return;
            objects.Remove(g);
            g.components.ForEach(c => c.destroyed = true);
            foreach (Transform child in g.transform) Remove(child.gameObject);
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal double resumeAt;
        internal int frame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message, Object context = null) => Engine.Print(message?.ToString());

        public static void LogWarning(object message, Object context = null) => Engine.Print("Warning: " + message);

        public static void LogError(object message, Object context = null) => Engine.Print("Error: " + message);
    }

    public static class Application
    {
        public static string persistentDataPath =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SpaceTrain");

        public static void Quit() => Engine.HasQuit = true;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720, unlike Unity, which reports the actual screen or
        /// window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene changes at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}
