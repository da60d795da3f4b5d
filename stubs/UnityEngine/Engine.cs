// A stand-in for the Unity engine: its own part that the scripts rely on (frames, coroutines, scene
// loads), driven by the host, which registers the scenes and runs the frames.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The scenes in the build settings: each name with the code that builds it.</summary>
        public static readonly Dictionary<string, Action> Scenes = new();
        public static string Scene { get; private set; }
        internal static readonly List<GameObject> Objects = new();
        internal static string next;
        static readonly List<Routine> routines = new();
        static int frame;
        static double Now => frame * (double)Time.deltaTime;

        class Routine { public IEnumerator body; public int frame; public double until; }

        public static void Press(KeyCode key) => Input.down.Add(key);

        /// <summary>
        /// One frame: a pending scene load, Start before a behaviour's first Update, FixedUpdate,
        /// Update, then the coroutines that were waiting.
        /// </summary>
        public static void Frame()
        {
            if (next != null)
            {
                Objects.Clear();
                routines.Clear();
                Scene = next;
                next = null;
                Scenes[Scene]();
            }
            frame++;
            var behaviours = Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.started && b.gameObject.activeSelf))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var name in new[] { "FixedUpdate", "Update" })
                foreach (var b in behaviours.Where(b => b.started && b.gameObject.activeSelf))
                    Call(b, name);
            foreach (var r in routines.Where(r => r.frame < frame && Now >= r.until - 1e-6).ToList())
                Step(r);
            Input.down.Clear();
        }

        static void Call(MonoBehaviour b, string name) =>
            b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);

        internal static void Run(IEnumerator body) => Step(new Routine { body = body });

        static void Step(Routine r)
        {
            routines.Remove(r);
            if (!r.body.MoveNext())
                return;
            r.frame = frame;
            r.until = r.body.Current is WaitForSeconds w ? Now + w.seconds : 0;
            routines.Add(r);
        }
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;
    }

    public enum KeyCode { Space }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the start of the next frame; an unregistered name is refused.</summary>
        public static void LoadScene(string sceneName)
        {
            if (Engine.Scenes.ContainsKey(sceneName))
                Engine.next = sceneName;
            else
                Debug.LogError("Scene '" + sceneName + "' is not in the build settings");
        }
    }
}
