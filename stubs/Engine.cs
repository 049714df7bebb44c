// Stand-in for the Unity engine: the frame loop and the static services the scripts call, with the host's part.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static System.Action<string> build;
        public static bool quit;
        private static List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new();

        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { prefab = true };
        }

        /// <summary>
        /// One FixedUpdate and physics step runs per frame whenever timeScale is positive. Unity
        /// instead runs fixed steps by elapsed time, so none or several may fall in one frame.
        /// </summary>
        public static void Frame()
        {
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            if (Time.timeScale > 0f)
            {
                Behaviours().ForEach(b => b.Send("FixedUpdate"));
                Physics2D.Step();
                Time.fixedSteps++;
            }
            Behaviours().ForEach(b => b.Send("Update"));
            foreach (var r in routines.Where(r => r.at <= Time.scaled).ToList())
            {
                routines.Remove(r);
                Resume(r.owner, r.routine);
            }
            Time.frameCount++;
            Time.scaled += Time.timeScale;
            Input.keys.Clear();
            Input.buttons.Clear();
            if (SceneManager.next != null)
            {
                Load();
            }
        }

        public static void Load()
        {
            GameObject.all.ForEach(Object.Destroy);
            GameObject.all.Clear();
            routines.Clear();
            Physics2D.touching.Clear();
            SceneManager.active = SceneManager.next;
            SceneManager.next = null;
            build(SceneManager.active);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner && routine.MoveNext())
            {
                routines.Add((owner, routine, Time.scaled + 60f * ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return Object.FindObjectsOfType<MonoBehaviour>().ToList();
        }
    }

    public static class Time
    {
        internal static double scaled;
        internal static int fixedSteps;
        public static float timeScale = 1f;
        public static int frameCount;

        public static float fixedTime
        {
            get { return fixedSteps / 60f; }
        }
    }

    public enum KeyCode
    {
        Return,
        Space,
        Escape,
        UpArrow,
        DownArrow,
        W,
        S
    }

    public static class Input
    {
        public static HashSet<KeyCode> keys = new();
        public static HashSet<string> buttons = new();
        public static Dictionary<string, float> axes = new();

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttons.Contains(buttonName);
        }

        public static float GetAxisRaw(string axisName)
        {
            // An axis never set reads 0 here; Unity throws for an axis not defined in its input
            // settings.
            return axes.GetValueOrDefault(axisName);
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

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}
