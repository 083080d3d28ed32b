// Stand-in for the Unity engine (not the real engine): scripts, coroutines and the host's frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        /// <summary>Finds the method by name and runs it up to its first yield.</summary>
        public void StartCoroutine(string methodName)
        {
            IEnumerator routine = (IEnumerator)GetType().GetMethod(methodName,
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            if (routine.MoveNext())
                coroutines.Add(routine);
        }

        internal void StepCoroutines()
        {
            foreach (IEnumerator routine in coroutines.ToList())
            {
                if (routine.Current is WaitForSeconds wait && (wait.seconds -= Time.deltaTime) > 0)
                    continue;
                if (!routine.MoveNext())
                    coroutines.Remove(routine);
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The host's part: it runs the frames and starts scenes.</summary>
    public static class Host
    {
        /// <summary>One frame of the given seconds: Start, Update, coroutines, LateUpdate and OnGUI of active scripts.</summary>
        public static void Frame(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            GUI.drawn.Clear();
            Each(script =>
            {
                if (!script.started)
                {
                    script.started = true;
                    script.Call("Start");
                }
            });
            Each(script => script.Call("Update"));
            Each(script => script.StepCoroutines());
            Each(script => script.Call("LateUpdate"));
            Each(script => script.Call("OnGUI"));
            Input.EndFrame();
        }

        /// <summary>A new scene: every object of the last one goes, but those kept by DontDestroyOnLoad;
        /// on a restart of the program all go, and time runs at its normal speed.</summary>
        public static void NewScene(bool restart = false)
        {
            foreach (GameObject go in GameObject.scene.Where(x => x.transform.parent == null && (restart || !x.keepOnLoad)).ToList())
                Object.Destroy(go);
            if (restart)
                Time.timeScale = 1;
        }

        static void Each(System.Action<MonoBehaviour> step)
        {
            foreach (MonoBehaviour script in GameObject.scene.SelectMany(x => x.components.OfType<MonoBehaviour>()).ToList())
                if (script.enabled && script.awake && !script.destroyed && script.gameObject.activeInHierarchy)
                    step(script);
        }
    }
}
