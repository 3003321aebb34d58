// Stand-in for the Unity engine's player loop: message order, coroutines, invokes, destruction and
// scene switching. Not a Unity API: the host (example/) drives it with Frame, LoadScene and SendToAll.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal float resumeAt;
        internal int frame;
    }

    public static class Engine
    {
        public const float frameTime = 0.02f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static AsyncOperation pendingLoad;
        internal static bool loading;
        static bool endOfFrame;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Invoke
        {
            public MonoBehaviour owner;
            public string method;
            public float next;
            public float rate;
        }

        /// <summary>Registers the code that builds a scene, as the scene file would hold it.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>Every GameObject in the scene, roots in order, each followed by its children.</summary>
        public static List<GameObject> AllObjects()
        {
            var all = new List<GameObject>();
            foreach (GameObject root in roots.ToArray())
            {
                Collect(root.transform, all);
            }
            return all;
        }

        static void Collect(Transform t, List<GameObject> all)
        {
            all.Add(t.gameObject);
            foreach (Transform child in t.children)
            {
                Collect(child, all);
            }
        }

        /// <summary>A new launch: the scene, the persistent objects, time and the stand-ins' state are gone.</summary>
        public static void Reset()
        {
            roots.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingLoad = null;
            Time.time = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            SceneManager.activeScene = default;
            PhotonNetwork.connected = false;
            PhotonNetwork.room = null;
            vp_MPNetworkPlayer.Players.Clear();
            vp_GlobalEvent.events.Clear();
            MoPubManager.onInterstitialShownEvent = null;
        }

        /// <summary>Unloads the scene (objects kept by DontDestroyOnLoad stay) and builds the named one.</summary>
        public static void LoadScene(string name)
        {
            pendingLoad = null;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' is not in this build");
                return;
            }
            foreach (GameObject root in roots.ToArray())
            {
                if (!root.persistent)
                {
                    DestroyNow(root);
                }
            }
            SceneManager.activeScene = new Scene { name = name };
            int kept = roots.Count;
            loading = true;
            build();
            loading = false;
            foreach (GameObject root in roots.GetRange(kept, roots.Count - kept))
            {
                if (root.activeSelf)
                {
                    Activate(root);
                }
            }
        }

        /// <summary>One frame: Start, FixedUpdate, Update, invokes, coroutines, end of frame, destruction.</summary>
        public static void Frame()
        {
            if (pendingLoad != null && pendingLoad.allowSceneActivation)
            {
                LoadScene(pendingLoad.sceneName);
            }
            // Each frame lasts exactly frameTime (0.02 s) times timeScale, however much real time
            // has passed, whereas Unity measures the real time between frames.
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            List<Behaviour> live = LiveBehaviours();
            foreach (Behaviour b in live)
            {
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            // FixedUpdate runs exactly once per frame, just before Update, and LateUpdate is never
            // sent. Unity may run FixedUpdate zero or several times in a frame and sends
            // LateUpdate after Update.
            foreach (string message in new[] { "FixedUpdate", "Update" })
            {
                foreach (Behaviour b in live)
                {
                    if (b.started && b.isActiveAndEnabled)
                    {
                        Send(b, message);
                    }
                }
            }
            foreach (Invoke i in invokes.ToArray())
            {
                if (i.owner.destroyed)
                {
                    invokes.Remove(i);
                }
                else if (Time.time >= i.next && i.owner.gameObject.activeInHierarchy)
                {
                    i.next += i.rate;
                    Send(i.owner, i.method);
                }
            }
            RunCoroutines();
            endOfFrame = true;
            RunCoroutines();
            endOfFrame = false;
            foreach (Object o in destroyQueue.ToArray())
            {
                DestroyNow(o);
            }
            destroyQueue.Clear();
        }

        /// <summary>Sends a message to every active behaviour, as the engine does with OnApplicationPause.</summary>
        public static void SendToAll(string message, params object[] args)
        {
            foreach (Behaviour b in LiveBehaviours())
            {
                if (b.isActiveAndEnabled)
                {
                    Send(b, message, args);
                }
            }
        }

        static List<Behaviour> LiveBehaviours()
        {
            var live = new List<Behaviour>();
            foreach (GameObject go in AllObjects())
            {
                if (go.activeInHierarchy)
                {
                    live.AddRange(go.GetComponents<Behaviour>());
                }
            }
            return live;
        }

        internal static void Send(Behaviour b, string message, params object[] args)
        {
            MethodInfo m = Method(b.GetType(), message, args.Length);
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(b.GetType().Name + "." + message + ": " + e.InnerException);
            }
        }

        static MethodInfo Method(Type type, string name, int argCount)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found))
            {
                for (Type t = type; found == null && t != typeof(Behaviour); t = t.BaseType)
                {
                    found = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                        m => m.Name == name && m.GetParameters().Length == argCount);
                }
                methods[(type, name)] = found;
            }
            return found;
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy)
            {
                Send(b, "OnEnable");
            }
        }

        /// <summary>The object has become active: Awake (first time only) and OnEnable, then its active children.</summary>
        internal static void Activate(GameObject go)
        {
            foreach (Behaviour b in go.GetComponents<Behaviour>())
            {
                if (go.activeInHierarchy)
                {
                    Wake(b);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Activate(child.gameObject);
                }
            }
        }

        /// <summary>The object has become inactive: OnDisable, and its coroutines stop.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Deactivate(child.gameObject);
                }
            }
            foreach (Behaviour b in go.GetComponents<Behaviour>())
            {
                if (b.awoken && b.enabled)
                {
                    Send(b, "OnDisable");
                }
                coroutines.RemoveAll(c => c.owner == b);
            }
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed)
            {
                return;
            }
            if (o is GameObject go)
            {
                if (go.activeInHierarchy)
                {
                    Deactivate(go);
                }
                go.destroyed = true;
                foreach (Transform child in go.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in go.components.ToArray())
                {
                    DestroyNow(c);
                }
                go.transform.SetParent(null);
                roots.Remove(go);
            }
            else if (o is Component c)
            {
                // Only OnDisable is sent to a destroyed behaviour, whereas Unity also sends
                // OnDestroy to a destroyed behaviour that had been awoken.
                if (c is Behaviour b && b.isActiveAndEnabled && b.awoken)
                {
                    Send(b, "OnDisable");
                }
                coroutines.RemoveAll(r => r.owner == c);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (coroutines.Contains(c) && Ready(c))
                {
                    Step(c);
                }
            }
        }

        static bool Ready(Coroutine c)
        {
            switch (c.wait)
            {
                case WaitForEndOfFrame _:
                    return endOfFrame && Time.frameCount >= c.frame;
                case WaitForSeconds _:
                    return !endOfFrame && Time.time >= c.resumeAt;
                case WaitUntil until:
                    return !endOfFrame && until.predicate();
                default:
                    return !endOfFrame && Time.frameCount > c.frame;
            }
        }

        /// <summary>Runs the coroutine to its next yield, then records what it waits for.</summary>
        internal static void Step(Coroutine c)
        {
            bool running = false;
            try
            {
                running = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(c.owner.GetType().Name + " coroutine: " + e);
            }
            if (!running)
            {
                coroutines.Remove(c);
                return;
            }
            c.wait = c.routine.Current;
            c.frame = Time.frameCount + (endOfFrame ? 1 : 0);
            if (c.wait is WaitForSeconds w)
            {
                c.resumeAt = Time.time + w.seconds;
            }
        }
    }
}
