// Stand-in for the game engine: the player loop that the host drives, scene by scene and frame by
// frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>
        /// The objects of the scene that is loaded, in the order they were made.
        /// </summary>
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static bool building;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Drops the old scene and its coroutines, lets build make the new one's objects and set the
        /// scripts' fields, then wakes every active script. Scene time starts again at 0.
        /// </summary>
        public static void LoadScene(int index, Action build)
        {
            scene.Clear();
            coroutines.Clear();
            Application.loadedLevel = index;
            Application.requestedLevel = null;
            Time.levelClock = 0;
            building = true;
            build();
            building = false;
            Call(Scripts(), "Awake");
        }

        /// <summary>
        /// One frame: Start before a script's first Update, OnMouseDown to what the mouse press hits
        /// (at any time scale), Update, LateUpdate, the coroutines whose scaled wait is over, OnGUI.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.clock += seconds * Time.timeScale;
            Time.levelClock += seconds * Time.timeScale;
            List<MonoBehaviour> scripts = Scripts();
            Call(scripts, "Start");
            RaycastHit hit;
            if (Input.GetMouseButtonDown(0) && Physics.Raycast(new Ray { origin = Input.mousePosition }, out hit))
            {
                Call(hit.collider.gameObject.Scripts(), "OnMouseDown");
            }
            Call(scripts, "Update");
            Call(scripts, "LateUpdate");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (Time.clock >= coroutine.resumeAt)
                {
                    Step(coroutine);
                }
            }
            GUI.drawn.Clear();
            Call(scripts, "OnGUI");
            Input.mousePressed = false;
            Input.keyPressed = KeyCode.None;
        }

        internal static void Awake(MonoBehaviour script)
        {
            if (!script.awoken)
            {
                script.awoken = true;
                script.Send("Awake");
            }
        }

        internal static Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeAt = Time.clock + (wait == null ? 0 : wait.seconds);
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject found in scene)
            {
                scripts.AddRange(found.Scripts());
            }
            return scripts;
        }

        /// <summary>
        /// Scripts on objects that an earlier call of the same round hid get no call; a script whose
        /// object was hidden at load wakes before its first message.
        /// </summary>
        internal static void Call(List<MonoBehaviour> scripts, string message)
        {
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.gameObject.activeInHierarchy)
                {
                    continue;
                }
                Awake(script);
                if (message == "Start" && !script.started)
                {
                    script.started = true;
                    script.Send("Start");
                }
                else if (message != "Start" && message != "Awake")
                {
                    script.Send(message);
                }
            }
        }
    }
}
