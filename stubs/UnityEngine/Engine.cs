// Stand-in for the Unity engine's frame loop and its Time, Debug, Application, WaitForSeconds and
// Collision. Engine itself is this stand-in's own: the start and the tests drive frames and clear
// the scene through it, as the engine's editor would. No engine runs on these machines (see
// README.md).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        public Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }

    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>
        /// Each frame: Start on scripts new to the loop, Update on the active ones, then coroutines
        /// and repeated calls that are due (those started in this frame wait for the next), then
        /// the frame's Destroy calls take effect.
        /// </summary>
        public static void RunFrames(int count, float deltaTime)
        {
            for (int frame = 0; frame < count; frame++)
            {
                Time.deltaTime = deltaTime * Time.timeScale;
                List<Routine> running = routines.ToList();
                List<MonoBehaviour> live = scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
                foreach (MonoBehaviour script in live.Where(started.Add).ToList())
                {
                    Send(script, "Start");
                }
                foreach (MonoBehaviour script in live)
                {
                    Send(script, "Update");
                }
                foreach (Routine routine in running.Where(routines.Contains))
                {
                    routine.Tick(Time.deltaTime);
                }
                foreach (GameObject gone in doomed.SelectMany(o => o.family).ToList())
                {
                    gone.transform.parent = null;
                    scene.Remove(gone);
                }
                doomed.Clear();
                routines.RemoveAll(r => !scene.Contains(r.owner.gameObject));
            }
        }

        /// <summary>Takes a prefab the start built out of the scene, as an asset stays out of it; scripts added to it then do not wake.</summary>
        public static void Prefab(GameObject root)
        {
            scene.RemoveAll(root.family.Contains);
        }

        /// <summary>Empties the scene and sets time and level back, for the next test.</summary>
        public static void Clear()
        {
            scene.Clear();
            routines.Clear();
            doomed.Clear();
            started.Clear();
            Time.timeScale = 1;
            Application.loadedLevel = 0;
        }

        internal static void Send(Component target, string methodName, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }

        /// <summary>A coroutine, or a method called by name every repeatRate seconds.</summary>
        internal class Routine
        {
            internal readonly MonoBehaviour owner;
            readonly IEnumerator steps;
            readonly string methodName;
            readonly float repeatRate;
            float wait;

            internal Routine(MonoBehaviour owner, IEnumerator steps, string methodName, float time, float repeatRate)
            {
                this.owner = owner;
                this.steps = steps;
                this.methodName = methodName;
                this.repeatRate = repeatRate;
                wait = time;
            }

            internal void Tick(float deltaTime)
            {
                wait -= deltaTime;
                if (wait > 0)
                {
                    return;
                }
                if (steps == null)
                {
                    Send(owner, methodName);
                    wait += repeatRate;
                }
                else
                {
                    Resume();
                }
            }

            /// <summary>Runs to the next yield; a WaitForSeconds waits that long, anything else a frame.</summary>
            internal void Resume()
            {
                if (steps.MoveNext())
                {
                    wait = (steps.Current as WaitForSeconds)?.seconds ?? 0;
                }
                else
                {
                    routines.Remove(this);
                }
            }
        }
    }
}

namespace UnityEngine.UI
{
}
