// Stand-in for the Unity player's host part, not Unity code: it keeps the scene's objects, sends the
// scripts their messages (Awake, OnEnable, OnDisable, Start, Update, and SendMessage's), runs
// coroutines and invokes, moves rigidbodies by their velocity, switches scenes and passes taps to
// UI buttons. Run is the entry that plays frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double wake; public int frame; }
        internal class Invocation { public MonoBehaviour owner; public string method; public double next; public float rate; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<Tuple<GameObject, double>> destroys = new List<Tuple<GameObject, double>>();
        internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static AsyncOperation loading;
        internal static bool building;
        internal static double time;
        static int frame;

        public static string scene { get; private set; }

        /// <summary>Empties the scene and the clock; prefs are then kept in the given file, or only in memory.</summary>
        public static void Reset(string prefsFile = null)
        {
            Clear();
            scene = null;
            time = frame = 0;
            PlayerPrefs.Reset(prefsFile);
        }

        static void Clear()
        {
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            loading = null;
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>Destroys the current scene's objects and builds the named one; its objects wake once all are built.</summary>
        public static void LoadScene(string name)
        {
            // Unlike Unity, switching scenes drops the old objects without sending them OnDisable
            // or OnDestroy.
            Clear();
            scene = name;
            building = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList())
                Activate(root);
        }

        /// <summary>Plays frames of the given step until that much game time has passed.</summary>
        public static void Run(float seconds, float step = 1f / 64)
        {
            for (double end = time + seconds - step / 2; time < end;)
                Frame(step);
        }

        static void Frame(float dt)
        {
            if (loading != null && loading.allowSceneActivation)
                LoadScene(loading.sceneName);
            frame++;
            time += dt;
            Time.deltaTime = dt;
            // Unity moves rigidbodies in fixed physics steps with gravity, collisions and trigger
            // events. Here a non-kinematic body only moves by velocity × frame step, so 15 m/s
            // over a 1/64 s step is about 0.23 units.
            foreach (Rigidbody body in Live<Rigidbody>())
                if (!body.isKinematic)
                    body.transform.position += body.velocity * dt;
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                    Send(b, "Update");
            foreach (Invocation i in invokes.ToList())
                if (invokes.Contains(i) && time >= i.next)
                {
                    i.next += i.rate;
                    Send(i.owner, i.method);
                }
            foreach (Routine r in routines.ToList())
                if (routines.Contains(r) && r.frame < frame && time >= r.wake && !Step(r))
                    routines.Remove(r);
            foreach (var d in destroys.Where(d => time >= d.Item2).ToList())
            {
                destroys.Remove(d);
                Destroy(d.Item1);
            }
        }

        internal static List<T> Live<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();
        }

        internal static bool Step(Routine r)
        {
            if (!r.body.MoveNext())
                return false;
            r.frame = frame;
            // Any yielded value other than WaitForSeconds resumes on the next frame, including a
            // nested coroutine, which Unity would wait for until it finishes.
            r.wake = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
            return true;
        }

        internal static void Send(MonoBehaviour b, string message, object arg = null)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A behaviour without the method is skipped silently, for SendMessage as well as for
            // Awake or Update.
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
        }

        internal static void Activate(GameObject go)
        {
            if (building || !go.activeInHierarchy)
                return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                Wake(b);
            foreach (Transform child in go.transform.children.ToList())
                Activate(child.gameObject);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awake)
            {
                b.awake = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.live && b.gameObject.activeInHierarchy)
            {
                b.live = true;
                Send(b, "OnEnable");
            }
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
                if (b.live)
                {
                    b.live = false;
                    Send(b, "OnDisable");
                }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf)
                    Deactivate(child.gameObject);
            routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Unlike Unity, a destroyed object and its children get no OnDisable or OnDestroy.
        /// </summary>
        static void Destroy(GameObject go)
        {
            go.transform.SetParent(null);
            objects.Remove(go);
            routines.RemoveAll(r => r.owner.gameObject == go);
            invokes.RemoveAll(i => i.owner.gameObject == go);
            foreach (Transform child in go.transform.children.ToList())
                Destroy(child.gameObject);
        }

        /// <summary>A tap, as the event system passes it: the button's onClick runs only while its Button is enabled and its Image takes raycasts.</summary>
        public static void Tap(GameObject button)
        {
            Button b = button.GetComponent<Button>();
            Image image = button.GetComponent<Image>();
            if (button.activeInHierarchy && b.enabled && (image == null || image.raycastTarget))
                b.onClick.Invoke();
        }
    }
}
