// Stand-in for the Unity engine's scripting types (UnityEngine): only the members that the game's
// scripts, the example host and the tests call. No rendering, sound output, physics solving or
// input devices. The frame loop that drives these objects is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            // Components are copied memberwise, so fields that point at objects inside the
            // original still point at the originals, where Unity redirects them to the matching
            // parts of the copy.
            GameObject copy = GameObject.Copy(original as GameObject);
            Engine.Activate(copy);
            return copy as T;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // Only whole GameObjects are handled here; Unity also destroys a single component
            // passed this way.
            Engine.destroys.Add(Tuple.Create(obj as GameObject, Engine.time + t));
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.Live<T>().FirstOrDefault();
        }

        public override string ToString()
        {
            // Only the name is returned, where Unity appends the type in parentheses.
            return name;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was == activeInHierarchy)
                return;
            if (value)
                Engine.Activate(this);
            else
                Engine.Deactivate(this);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (!Engine.building && activeInHierarchy && component is MonoBehaviour behaviour)
                Engine.Wake(behaviour);
            return component;
        }

        void Attach(Component component)
        {
            component.gameObject = this;
            if (component is Transform t)
            {
                if (transform != null)
                    components.Remove(transform);
                transform = t;
            }
            components.Add(component);
        }

        internal static GameObject Copy(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            foreach (Component component in original.components)
                copy.Attach(component.Clone());
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject).transform.SetParent(copy.transform, false);
            return copy;
        }

        public static GameObject Find(string name)
        {
            // Only an exact name matches, where Unity also accepts a path with '/' separators.
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Any tag string is accepted here, while Unity throws for a tag not defined in the
            // project.
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public void SendMessage(string methodName, object value)
        {
            // A missing receiver is ignored here, while Unity's SendMessage with default options
            // logs an error.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                Engine.Send(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, live, started;

        internal override Component Clone()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Clone();
            copy.awake = copy.live = copy.started = false;
            return copy;
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Routine r = new Engine.Routine { owner = this, body = routine };
            if (Engine.Step(r))
                Engine.routines.Add(r);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, next = Engine.time + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(i => i.owner == this);
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Vector3 localPos, localAngles;
        public Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }

        internal override Component Clone()
        {
            Transform copy = (Transform)base.Clone();
            copy.children = new List<Transform>();
            copy.parent = null;
            return copy;
        }

        public Vector3 position
        {
            // Only the parent's position is added; Unity also applies the parent's rotation and
            // scale to the local position.
            get { return parent == null ? localPos : parent.position + localPos; }
            set { localPos = parent == null ? value : value - parent.position; }
        }

        public Vector3 localEulerAngles
        {
            get { return Wrap(localAngles); }
            set { localAngles = value; }
        }

        public Vector3 eulerAngles
        {
            // Parent and local angles are added axis by axis here, where Unity composes the two
            // rotations.
            get { return Wrap(parent == null ? localAngles : parent.eulerAngles + localAngles); }
            set { localAngles = parent == null ? value : value - parent.eulerAngles; }
        }

        public Vector3 forward { get { return Turn(new Vector3(0, 0, 1)); } }
        public Vector3 up { get { return Turn(new Vector3(0, 1, 0)); } }

        static Vector3 Wrap(Vector3 v)
        {
            return new Vector3(Mathf.Repeat(v.x, 360), Mathf.Repeat(v.y, 360), Mathf.Repeat(v.z, 360));
        }

        // Unity's rotation order: z first, then x, then y.
        Vector3 Turn(Vector3 v)
        {
            Vector3 a = eulerAngles * Mathf.Deg2Rad;
            float x = v.x * Mathf.Cos(a.z) - v.y * Mathf.Sin(a.z), y = v.x * Mathf.Sin(a.z) + v.y * Mathf.Cos(a.z), z = v.z;
            float y2 = y * Mathf.Cos(a.x) - z * Mathf.Sin(a.x), z2 = y * Mathf.Sin(a.x) + z * Mathf.Cos(a.x);
            return new Vector3(x * Mathf.Cos(a.y) + z2 * Mathf.Sin(a.y), y2, -x * Mathf.Sin(a.y) + z2 * Mathf.Cos(a.y));
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localAngles += new Vector3(xAngle, yAngle, zAngle);
        }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 pos = position, angles = eulerAngles;
            if (parent != null)
                parent.children.Remove(this);
            parent = p;
            if (p != null)
                p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                eulerAngles = angles;
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public T[] GetComponentsInChildren<T>()
        {
            if (!gameObject.activeInHierarchy)
                return new T[0];
            return gameObject.components.OfType<T>().Concat(children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
        }
    }

    public class RectTransform : Transform { }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Engine.time; } }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);

        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
        public static float Sign(float f) { return f >= 0 ? 1 : -1; }
        public static float Repeat(float t, float length) { return t - Floor(t / length) * length; }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0, 1);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static float Angle(Vector3 from, Vector3 to)
        {
            float d = from.magnitude * to.magnitude;
            return d < 1e-15f ? 0 : (float)(Math.Acos(Math.Clamp(Dot(from, to) / d, -1, 1)) * 180 / Math.PI);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Saved to the file at path, so a later run sees what an earlier one saved; with no path the
    /// values stay in memory.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path;
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (path != null && File.Exists(path))
                        foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t')))
                            values[line[0]] = int.Parse(line[1]);
                }
                return values;
            }
        }

        internal static void Reset(string file)
        {
            path = file;
            values = null;
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void Save()
        {
            if (path != null)
                File.WriteAllLines(path, Values.Select(v => v.Key + "\t" + v.Value));
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
    }

    public class Collider : Component { }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        Material instance;

        public Material material
        {
            // On first use this gives a new blank Material, where Unity gives a copy of the shared
            // material.
            get { return instance ??= new Material(); }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color;
    }

    public class Skybox : Behaviour
    {
        public Material material;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float value) ? value : 0; }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        double end = -1;

        public bool isPlaying { get { return clip != null && Engine.time < end; } }

        public void Play()
        {
            // No sound is produced; isPlaying is just a clock running for the clip's length.
            end = Engine.time + (clip == null ? 0 : clip.length);
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            // Only a console line is printed; no device vibrates.
            Console.WriteLine("Handheld.Vibrate");
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        internal string sceneName;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene switches at the first frame after activation is allowed.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!Engine.scenes.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            return Engine.loading = new AsyncOperation { sceneName = sceneName };
        }
    }
}
