// Stands in for Unity's player loop, time, input, logging and scene loading: the members that the
// game's scripts call, and the few that the player needs in place of the editor, the keyboard and
// the renderer (marked "host"). One frame is 1/60 s of unscaled time; nothing waits on the clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    // host: runs the frames and draws the screen.
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static long frame;
        static double scaledTime;
        static double realTime;
        internal static string pendingScene;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public long frame;
            public double until = double.NaN;
            public bool realtime;
        }

        // Active objects in the scene, parents before their children.
        internal static List<GameObject> ActiveObjects()
        {
            List<GameObject> found = new List<GameObject>();
            void Walk(GameObject o)
            {
                if (!o.activeSelf || o.destroyed) return;
                found.Add(o);
                foreach (Transform child in o.transform.children) Walk(child.gameObject);
            }
            foreach (GameObject root in roots) Walk(root);
            return found;
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = Time.timeScale / 60f;
            scaledTime += Time.deltaTime;
            realTime += 1.0 / 60;
            List<GameObject> objects = ActiveObjects();
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => s.enabled && !s.started))
            {
                script.started = true;
                // Start is the first message a script receives. This stub never sends Awake,
                // OnEnable, OnDisable or LateUpdate, all of which Unity does.
                Send(script, "Start");
            }
            // Here FixedUpdate runs exactly once per frame, with deltaTime at the frame step.
            // Unity runs it on its own fixed step, zero or more times a frame, and reports
            // fixedDeltaTime inside it.
            foreach (MonoBehaviour script in scripts) if (Runs(script)) Send(script, "FixedUpdate");
            Physics(objects);
            foreach (MonoBehaviour script in scripts) if (Runs(script)) Send(script, "Update");
            foreach (Routine routine in routines.ToList())
            {
                // In this stub only a destroyed owner ends a coroutine; Unity also stops it when
                // the owner's object is deactivated.
                if (routine.owner.destroyed) routines.Remove(routine);
                else if (Ready(routine) && !Step(routine)) routines.Remove(routine);
            }
            // Only destroyed GameObjects are removed. A destroyed component stays attached and
            // keeps running in this stub, while Unity removes it.
            foreach (GameObject gone in destroyQueue.OfType<GameObject>())
            {
                if (gone.transform.parent == null) roots.Remove(gone);
                else gone.transform.parent.children.Remove(gone.transform);
                gone.MarkDestroyed();
            }
            destroyQueue.Clear();
            if (pendingScene != null)
            {
                foreach (GameObject root in roots) root.MarkDestroyed();
                roots.Clear();
                string scene = pendingScene;
                pendingScene = null;
                SceneManagement.SceneManager.scenes[scene]();
            }
            Input.EndFrame();
        }

        static bool Runs(MonoBehaviour script) => script.started && script.enabled && script.gameObject.activeInHierarchy;

        static void Physics(List<GameObject> objects)
        {
            foreach (Rigidbody2D body in objects.SelectMany(o => o.components.OfType<Rigidbody2D>()))
            {
                if (!body.isKinematic) body.velocity += body.force * Time.deltaTime;
                body.force = new Vector2();
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            List<Collider2D> colliders = objects.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Every overlapping pair where either side has a Rigidbody2D gets trigger
                    // messages, and the bodies pass through each other. Unity sends trigger
                    // messages only when a collider is a trigger; otherwise it resolves the
                    // contact and sends collision messages.
                    if ((a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && a.Overlaps(b)) now.Add((a, b));
                }
            }
            foreach ((Collider2D a, Collider2D b) in now) Trigger(a, b, touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach ((Collider2D a, Collider2D b) in touching.Where(pair => !now.Contains(pair))) Trigger(a, b, "OnTriggerExit2D");
            touching = now;
        }

        static void Trigger(Collider2D a, Collider2D b, string message)
        {
            foreach ((Collider2D self, Collider2D other) in new[] { (a, b), (b, a) })
            {
                if (self.gameObject.destroyed) continue;
                foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    // Disabled scripts are skipped here, whereas Unity sends trigger messages to
                    // disabled MonoBehaviours too.
                    if (script.enabled) Send(script, message, other);
                }
            }
        }

        // Messages are found by name, public or private; an exception is logged and the frame goes on.
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            Type type = script.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[(type, message)] = method;
            }
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        // Runs to the first yield at once.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            if (Step(routine)) routines.Add(routine);
        }

        static bool Step(Routine routine)
        {
            try
            {
                if (!routine.steps.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return false;
            }
            routine.frame = frame;
            routine.until = double.NaN;
            if (routine.steps.Current is WaitForSeconds wait)
            {
                routine.realtime = false;
                routine.until = scaledTime + wait.seconds;
            }
            else if (routine.steps.Current is WaitForSecondsRealtime realWait)
            {
                routine.realtime = true;
                routine.until = realTime + realWait.seconds;
            }
            return true;
        }

        static bool Ready(Routine routine)
        {
            if (double.IsNaN(routine.until)) return frame > routine.frame;
            return (routine.realtime ? realTime : scaledTime) >= routine.until - 1e-6;
        }

        // One line for each active object with an enabled Text, Image or SpriteRenderer, or an
        // Animator with triggers set.
        public static string Screen()
        {
            StringBuilder screen = new StringBuilder();
            foreach (GameObject o in ActiveObjects())
            {
                string label = o.name;
                for (Transform p = o.transform.parent; p != null; p = p.parent) label = p.gameObject.name + "/" + label;
                UI.Text text = o.GetComponent<UI.Text>();
                UI.Image image = o.GetComponent<UI.Image>();
                SpriteRenderer sprite = o.GetComponent<SpriteRenderer>();
                Animator animator = o.GetComponent<Animator>();
                if (text != null && text.enabled) screen.AppendLine(label + ": " + text.text);
                else if (image != null && image.enabled) screen.AppendLine(label + ": " + image.color + " x " + o.transform.localScale.x.ToString("F2", System.Globalization.CultureInfo.InvariantCulture));
                else if (sprite != null && sprite.enabled) screen.AppendLine(label + ": " + o.transform.position + " " + (int)(((o.transform.worldAngle % 360) + 360) % 360) + "°");
                else if (animator != null && animator.triggers.Count > 0) screen.AppendLine(label + ": " + string.Join(" ", animator.triggers));
            }
            return screen.ToString();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> heldLastFrame = new HashSet<string>();

        // Each axis: the keys that push it to -1, then those that push it to 1.
        static readonly Dictionary<string, (string[], string[])> axes = new Dictionary<string, (string[], string[])>
        {
            ["Horizontal"] = (new[] { "a", "left" }, new[] { "d", "right" }),
            ["Vertical"] = (new[] { "s", "down" }, new[] { "w", "up" }),
            ["Player1Horizontal"] = (new[] { "left" }, new[] { "right" }),
            ["Player1Vertical"] = (new[] { "down" }, new[] { "up" }),
            ["Player2Horizontal"] = (new[] { "a" }, new[] { "d" }),
            ["Player2Vertical"] = (new[] { "s" }, new[] { "w" }),
        };

        /// <summary>
        /// An unknown key name simply reads as not held in this stub, where Unity throws.
        /// </summary>
        public static bool GetKey(string name) => held.Contains(name);

        // True in the frame the key goes down.
        public static bool GetKeyDown(string name) => held.Contains(name) && !heldLastFrame.Contains(name);

        internal static void EndFrame()
        {
            heldLastFrame.Clear();
            heldLastFrame.UnionWith(held);
        }

        public static float GetAxis(string axisName)
        {
            (string[] negative, string[] positive) = axes[axisName];
            // The axis jumps straight to -1, 0 or 1, like Unity's GetAxisRaw. Unity's GetAxis
            // eases toward those values over several frames.
            return (positive.Any(GetKey) ? 1 : 0) - (negative.Any(GetKey) ? 1 : 0);
        }

        // host
        public static void Hold(IEnumerable<string> keys) => held.UnionWith(keys);

        // host
        public static void ReleaseAll() => held.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        // host: the player ends after the frame in which Quit was called.
        public static bool quitRequested;

        public static void Quit() => quitRequested = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        // host: what the build settings list, each scene built in code.
        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        // At the end of the frame every scene object is destroyed and the named scene is built.
        public static void LoadScene(string sceneName)
        {
            if (scenes.ContainsKey(sceneName)) Engine.pendingScene = sceneName;
            else Console.Error.WriteLine("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
        }
    }
}
