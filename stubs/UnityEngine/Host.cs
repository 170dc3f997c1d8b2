// The host side of the engine stand-in, not Unity API: what the Unity editor and player do around
// the scripts. It holds the registered prefabs and scenes, runs frames (Start, Update, physics,
// Invoke, coroutines, scene loads, destruction), presses keys, clicks buttons and resets it all.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<GameObject> live = new List<GameObject>();
        static List<GameObject> building;
        internal static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        internal static readonly List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static int frameCount;

        /// <summary>Every line the engine logged since the last Reset.</summary>
        public static readonly List<string> Log = new List<string>();

        public static void RegisterPrefab(string path, Func<GameObject> build) => prefabs[path] = build;

        public static void RegisterScene(int buildIndex, Action build) => scenes[buildIndex] = build;

        /// <summary>Builds objects as a scene or prefab file would hold them: they wake (Awake) only
        /// once the whole build is done, so the fields it wires are set first.</summary>
        public static T Build<T>(Func<T> build)
        {
            var outer = building;
            building = new List<GameObject>();
            var result = build();
            var made = building;
            building = outer;
            if (outer != null)
            {
                outer.AddRange(made);
                return result;
            }
            foreach (var g in made) Created(g);
            foreach (var g in made) AwakeTree(g);
            return result;
        }

        internal static void Created(GameObject g)
        {
            if (building != null)
            {
                building.Add(g);
                return;
            }
            g.live = true;
            live.Add(g);
        }

        internal static IEnumerable<GameObject> Active() => live.Where(g => g.activeInHierarchy);

        internal static void AwakeTree(GameObject g)
        {
            if (!g.live || !g.activeInHierarchy) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Awake(b);
            foreach (var child in g.transform.children.ToList()) AwakeTree(child.gameObject);
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake", null, out _);
        }

        /// <summary>Calls a script's method by name, private ones too, with at most one argument.</summary>
        internal static object Call(object target, string name, object arg, out bool found)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                if (method == null) continue;
                found = true;
                var args = method.GetParameters().Length == 1 ? new[] { arg } : null;
                return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            found = false;
            return null;
        }

        internal static bool Message(GameObject g, string name, object arg)
        {
            bool received = false;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                Call(b, name, arg, out bool found);
                received |= found;
            }
            return received;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            if (Step(co)) coroutines.Add(co);
            return co;
        }

        static bool Step(Coroutine co)
        {
            if (!co.routine.MoveNext()) return false;
            co.frame = frameCount;
            if (co.routine.Current is WaitForSeconds wait) co.resumeAt = Time.time + wait.seconds;
            return true;
        }

        static bool Ready(Coroutine co) => co.routine.Current is AsyncOperation op ? op.isDone
            : co.routine.Current is WaitForSeconds ? Time.time >= co.resumeAt : frameCount > co.frame;

        /// <summary>Runs one frame of the given length (scaled by Time.timeScale).</summary>
        public static void Frame(float seconds = 1 / 60f)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                if (!Running(b)) continue;
                b.started = true;
                Call(b, "Start", null, out _);
            }
            foreach (var b in Behaviours().Where(b => b.started))
                if (Running(b)) Call(b, "Update", null, out _);
            // Physics and trigger messages come after Update here, while Unity runs them before
            // Update; and here a body moves once per frame by that frame's deltaTime rather than
            // in fixed steps of Time.fixedDeltaTime.
            Physics();
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (Object.Alive(i.target)) Call(i.target, i.method, null, out _);
            }
            foreach (var co in coroutines.ToList())
                if (!Running(co.owner) || Ready(co) && !Step(co)) coroutines.Remove(co);
            foreach (var op in loads.ToList())
            {
                // Every load takes two frames here whatever the scene holds: the first frame sets
                // progress to 0.9, the second builds the scene; a coroutine waiting on it resumes
                // one frame later still, because coroutines step before loads in a frame.
                if (op.progress < 0.9f)
                {
                    op.progress = 0.9f;
                    continue;
                }
                loads.Remove(op);
                LoadScene(op.scene);
                op.progress = 1;
                op.isDone = true;
            }
            Flush();
            keysDown.Clear();
        }

        static List<MonoBehaviour> Behaviours() => Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList();

        static bool Running(MonoBehaviour b) => Object.Alive(b) && b.gameObject.activeInHierarchy;

        // Bodies fall under gravity and move by their velocity; a body's box entering a trigger's
        // box calls OnTriggerEnter on both sides.
        static void Physics()
        {
            var bodies = Active().Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null).ToList();
            var triggers = Active().SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.isTrigger).ToList();
            foreach (var body in bodies)
            {
                if (body.useGravity) body.velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
                body.transform.position += body.velocity * Time.deltaTime;
                // Only the body's first BoxCollider is tested, and only against BoxCollider
                // triggers; two bodies' boxes never collide or push each other apart, which Unity
                // does for any collider shape.
                var box = body.GetComponent<BoxCollider>();
                if (box == null) continue;
                foreach (var trigger in triggers.Where(t => t.gameObject != body.gameObject))
                {
                    // Leaving a trigger only forgets the pair, so no OnTriggerExit or
                    // OnTriggerStay is sent as Unity sends them, and entering the same trigger
                    // again calls OnTriggerEnter again.
                    if (!box.Overlaps(trigger)) touching.Remove((box, trigger));
                    else if (touching.Add((box, trigger)))
                    {
                        Message(body.gameObject, "OnTriggerEnter", trigger);
                        Message(trigger.gameObject, "OnTriggerEnter", box);
                    }
                }
            }
        }

        internal static AsyncOperation LoadAsync(int index)
        {
            var op = new AsyncOperation { scene = index };
            loads.Add(op);
            return op;
        }

        /// <summary>Removes every object not kept by DontDestroyOnLoad and builds the scene.</summary>
        internal static void LoadScene(int index)
        {
            foreach (var g in live.Where(g => g.transform.parent == null && !g.kept).ToList()) Destroy(g);
            Time.timeSinceLevelLoad = 0;
            if (scenes.TryGetValue(index, out var build)) Build(() => { build(); return 0; });
            else Debug.LogError("Scene with build index " + index + " couldn't be loaded");
        }

        static void Flush()
        {
            foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToList())
            {
                destroyQueue.Remove(d);
                Destroy(d.obj);
            }
        }

        static void Destroy(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) Destroy(child.gameObject);
                foreach (var c in g.components.ToList()) Destroy(c);
                g.transform.parent?.children.Remove(g.transform);
                live.Remove(g);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy", null, out _);
            }
            obj.destroyed = true;
        }

        public static void Press(KeyCode key)
        {
            keysDown.Add(key);
            Frame();
        }

        /// <summary>Clicks a shown button as a player would: it becomes the selected object and its
        /// onClick runs; what it destroyed goes at the end of that frame.</summary>
        public static void Click(GameObject button)
        {
            if (!button.activeInHierarchy) throw new InvalidOperationException(button.name + " is not shown");
            EventSystem.current.currentSelectedGameObject = button;
            button.GetComponent<Button>().onClick.Invoke();
            Flush();
        }

        public static void Click(string buttonName) =>
            Click(GameObject.Find(buttonName) ?? throw new InvalidOperationException("No shown button " + buttonName));

        internal static void Write(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }

        /// <summary>Forgets every object, registration, saved setting and service state.</summary>
        public static void Reset()
        {
            foreach (var g in live)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            prefabs.Clear();
            scenes.Clear();
            live.Clear();
            building = null;
            destroyQueue.Clear();
            invokes.Clear();
            coroutines.Clear();
            loads.Clear();
            touching.Clear();
            keysDown.Clear();
            Log.Clear();
            Time.timeScale = 1;
            Time.time = Time.deltaTime = Time.timeSinceLevelLoad = 0;
            PlayerPrefs.ints.Clear();
            EventSystem.current = new EventSystem();
            RenderSettings.skybox = null;
            Social.Active = null;
            Application.targetFrameRate = -1;
            Heyzap.HeyzapAds.Reset();
            Facebook.Unity.FB.Reset();
            Firebase.Analytics.FirebaseAnalytics.Logged.Clear();
            Firebase.Messaging.FirebaseMessaging.Reset();
            GooglePlayGames.PlayGamesPlatform.Reset();
            Billing.BillingClient.Reset();
        }
    }
}
