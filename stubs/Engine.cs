// Stand-in for the Unity engine's objects, components and frame loop, written from what the
// scripts in src/ call; Engine.Frame() runs one frame of 0.02 s as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (obj != null) Engine.destroys.Add(new Engine.Timed(obj, null, Time.time + t)); }

        /// <summary>Puts a copy of the original, with copies of its components, into the scene and runs Awake.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)", false) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.components.Clear();
            foreach (Component c in original.components)
            {
                // Components are copied field by field, so a field holding an array or a plain
                // class object is shared with the original, whereas Unity gives the copy its own
                // serialized values.
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is MonoBehaviour) ((MonoBehaviour)k).started = false;
                copy.components.Add(k);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.MakeLive(copy);
            return copy;
        }

        public static void DontDestroyOnLoad(Object target) { (target as GameObject ?? ((Component)target).gameObject).kept = true; }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live, kept;
        bool active = true;

        public string tag { get; set; }
        public bool activeSelf { get { return active; } }
        public Transform transform { get { return GetComponent<Transform>(); } }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            tag = "Untagged";
            AddComponent<Transform>();
            if (inScene) Engine.Enter(this);
        }

        /// <summary>
        /// No OnEnable or OnDisable is sent here, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component
        {
            // A class without a parameterless constructor is created running no constructor.
            T c = typeof(T).GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance<T>() : (T)FormatterServices.GetUninitializedObject(typeof(T));
            c.gameObject = this;
            components.Add(c);
            if (live && c is MonoBehaviour) Engine.Send(c, "Awake");
            return c;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public void SendMessage(string methodName, params object[] args)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Send(b, methodName, args);
            if (!received) Engine.Print("SendMessage " + methodName + " has no receiver on " + name);
        }

        /// <summary>
        /// The whole name must match here, whereas Unity also reads a "/" in the name as a path
        /// through child objects.
        /// </summary>
        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.active && g.name == name); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Timed(this, methodName, Time.time + time)); }
        public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == methodName); }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 forward
        {
            get
            {
                Vector3 e = rotation.eulerAngles * (float)(Math.PI / 180);
                return new Vector3((float)(Math.Sin(e.y) * Math.Cos(e.x)), (float)-Math.Sin(e.x), (float)(Math.Cos(e.y) * Math.Cos(e.x)));
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
    }

    /// <summary>A sphere of the given radius for trigger contacts.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Coroutine { }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        internal static int frame;
        /// <summary>
        /// Both Update and FixedUpdate see a fixed 0.02 s, and FixedUpdate runs exactly once a
        /// frame, unlike Unity, where frame time varies and fixed steps per frame can be zero or
        /// several.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float time { get { return frame * 0.02f; } }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; }
        public static bool runInBackground { get; set; }
        public static void Quit() { Engine.quit = true; Engine.Print("Application.Quit"); }
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    namespace SceneManagement
    {
        public static class SceneManager
        {
            /// <summary>Takes effect at the end of the frame.</summary>
            public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }
            public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
        }
    }

    /// <summary>
    /// The stand-in's frame loop, scene registry, and record of what was printed and drawn.
    /// </summary>
    public static class Engine
    {
        internal class Timed
        {
            public readonly Object target; public readonly string method; public readonly float time;
            public Timed(Object target, string method, float time) { this.target = target; this.method = method; this.time = time; }
        }

        class Routine { public MonoBehaviour owner; public IEnumerator body; public float wake; public int frame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timed> invokes = new List<Timed>(), destroys = new List<Timed>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static HashSet<KeyValuePair<Collider, Collider>> contacts = new HashSet<KeyValuePair<Collider, Collider>>();
        static List<GameObject> building;
        internal static string sceneToLoad, activeScene = string.Empty;
        internal static bool quit;

        /// <summary>Every line printed: sounds, scene loads, script exceptions and Quit.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>What the last frame drew, one line an item.</summary>
        public static readonly List<string> Drawn = new List<string>();
        public static bool QuitRequested { get { return quit; } }
        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static void Print(string line) { Log.Add(line); Console.WriteLine(line); }

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        /// <summary>An object outside the scene, which only serves as a prefab for Instantiate.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the named scene.</summary>
        public static void Load(string name)
        {
            sceneToLoad = null;
            Action build;
            if (!scenes.TryGetValue(name, out build)) { Print("scene '" + name + "' is not registered"); return; }
            foreach (GameObject g in objects.Where(g => !g.kept).ToList()) Kill(g);
            activeScene = name;
            Print("scene loaded: " + name);
            building = new List<GameObject>();
            build();
            List<GameObject> made = building;
            building = null;
            made.ForEach(MakeLive);
        }

        /// <summary>Clears the objects, time, input and preferences, as a fresh start of the player.</summary>
        public static void Reset()
        {
            objects.ToList().ForEach(Kill);
            invokes.Clear(); destroys.Clear(); routines.Clear(); contacts.Clear(); Log.Clear(); Drawn.Clear();
            sceneToLoad = null; quit = false; Time.frame = 0;
            Input.Reset(); PlayerPrefs.DeleteAll(); QualitySettings.level = 3;
            Screen.width = 1280; Screen.height = 720;
            Application.platform = RuntimePlatform.LinuxPlayer; Application.runInBackground = false;
            Random.generator = new System.Random(0);
        }

        public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }

        public static void Frame()
        {
            Time.frame++;
            Input.BeginFrame();
            foreach (MonoBehaviour b in Behaviours()) Tick(b, "FixedUpdate");
            Physics();
            foreach (MonoBehaviour b in Behaviours()) Tick(b, "Update");
            foreach (Timed t in invokes.Where(t => t.time <= Time.time + 0.001f).ToList())
            {
                invokes.Remove(t);
                if (Alive((MonoBehaviour)t.target)) Send((Component)t.target, t.method);
            }
            foreach (Routine r in routines.ToList()) Step(r);
            Event.current = Input.frameEvent;
            foreach (MonoBehaviour b in Behaviours()) OnGUI(b);
            Drawn.Clear();
            Event.current = new Event { type = EventType.Repaint };
            foreach (MonoBehaviour b in Behaviours()) OnGUI(b);
            foreach (MonoBehaviour b in Behaviours()) Send(b, "OnDrawGizmos");
            foreach (GUITexture g in objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<GUITexture>()))
                Drawn.Add("GUITexture " + (g.texture == null ? "none" : g.texture.name) + " " + g.pixelInset);
            foreach (Timed d in destroys.Where(d => d.time <= Time.time + 0.001f).ToList())
            {
                destroys.Remove(d);
                Kill(d.target);
            }
            if (sceneToLoad != null) Load(sceneToLoad);
            Input.EndFrame();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Alive(MonoBehaviour b) { return !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeSelf; }

        static void Tick(MonoBehaviour b, string message)
        {
            if (!Alive(b)) return;
            if (!b.started) { b.started = true; Send(b, "Start"); }
            Send(b, message);
        }

        static void OnGUI(MonoBehaviour b)
        {
            GUI.enabled = true;
            GUI.color = new Color(1, 1, 1, 1);
            if (Alive(b)) Send(b, "OnGUI");
        }

        static void Physics()
        {
            List<GameObject> active = objects.Where(o => o.activeSelf).ToList();
            foreach (Rigidbody r in active.SelectMany(o => o.components.OfType<Rigidbody>()))
                r.position = r.position + r.velocity * Time.deltaTime;
            List<Collider> colliders = active.SelectMany(o => o.components.OfType<Collider>()).ToList();
            var touching = new HashSet<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    if (ReferenceEquals(a.gameObject, b.gameObject) || Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z) >= a.radius + b.radius) continue;
                    var pair = new KeyValuePair<Collider, Collider>(a, b);
                    touching.Add(pair);
                    if (contacts.Contains(pair)) continue;
                    // Every collider pair acts as a trigger here, with no isTrigger flag and no
                    // Rigidbody needed, and only OnTriggerEnter is sent; Unity also requires those
                    // and sends OnTriggerStay and OnTriggerExit.
                    foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter", b);
                    foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, "OnTriggerEnter", a);
                }
            contacts = touching;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            if (!Alive(r.owner)) { routines.Remove(r); return; }
            if (r.frame == Time.frame || r.wake > Time.time + 0.001f) return;
            r.frame = Time.frame;
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Report(r.owner, "coroutine", e); more = false; }
            if (!more) { routines.Remove(r); return; }
            WaitForSeconds w = r.body.Current as WaitForSeconds;
            r.wake = w == null ? 0 : Time.time + w.seconds;
        }

        internal static void Enter(GameObject g)
        {
            if (building != null) building.Add(g);
            else MakeLive(g);
        }

        internal static void MakeLive(GameObject g)
        {
            g.live = true;
            objects.Add(g);
            // Awake is sent even when the object is inactive, unlike Unity, which waits until the
            // object is first activated.
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Send(b, "Awake");
        }

        static void Kill(Object o)
        {
            // No OnDestroy is sent to the destroyed scripts, unlike Unity.
            if (o.destroyed) return;
            GameObject g = o as GameObject;
            if (g != null)
            {
                objects.Remove(g);
                g.components.ForEach(c => c.destroyed = true);
            }
            else
            {
                ((Component)o).gameObject.components.Remove((Component)o);
            }
            o.destroyed = true;
        }

        /// <summary>
        /// Sends a message, found by name on the component's class and its base classes, private ones
        /// included; an exception is printed and the frame goes on.
        /// </summary>
        internal static bool Send(Component c, string message, params object[] args)
        {
            MethodInfo m = Find(c.GetType(), message, args.Length);
            if (m == null && args.Length == 1) { m = Find(c.GetType(), message, 0); args = new object[0]; }
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            try
            {
                for (int i = 0; i < args.Length; i++)
                    if (!ps[i].ParameterType.IsInstanceOfType(args[i])) args[i] = Convert.ChangeType(args[i], ps[i].ParameterType);
                m.Invoke(c, args);
            }
            catch (TargetInvocationException e) { Report(c, message, e.InnerException); }
            catch (Exception e) when (e is InvalidCastException || e is FormatException) { Report(c, message, e); }
            return true;
        }

        static MethodInfo Find(Type type, string name, int count)
        {
            string key = type.FullName + "." + name + "/" + count;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
            return methods[key] = found;
        }

        static void Report(Component c, string message, Exception e)
        {
            Print("exception in " + c.name + " (" + c.GetType().Name + "." + message + "): " + e.GetType().Name + ": " + e.Message);
        }
    }
}
