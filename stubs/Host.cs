// The host side of the engine stand-in: it builds scenes from builder code registered by build
// index and name, runs the frame loop (Start, physics and contacts, Update, coroutines,
// LateUpdate, OnGUI, destroys, scene loads), takes input for the next frame, and keeps what the
// engine would have shown or sent: the log, opened URLs, Java calls, ad requests, sounds and
// gizmo lines. Reset clears the world and PlayerPrefs between runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public sealed class JavaCall
        {
            public readonly string className, method;
            public readonly object[] args;
            public JavaCall(string className, string method, object[] args) { this.className = className; this.method = method; this.args = args; }
        }

        public static readonly List<string> log = new List<string>();
        public static readonly List<string> errors = new List<string>();
        public static readonly List<string> openedUrls = new List<string>();
        public static readonly List<JavaCall> androidCalls = new List<JavaCall>();
        public static readonly List<string> adCalls = new List<string>();
        public static readonly List<string> sounds = new List<string>();
        public static readonly List<KeyValuePair<Vector3, Vector3>> gizmoLines = new List<KeyValuePair<Vector3, Vector3>>();
        /// <summary>Also print the log to the console.</summary>
        public static bool echo;
        public static string prefsPath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static readonly Dictionary<int, Action> buildersByIndex = new Dictionary<int, Action>();
        static readonly Dictionary<string, int> indexByName = new Dictionary<string, int>();
        static readonly Dictionary<int, string> nameByIndex = new Dictionary<int, string>();
        static readonly HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>();
        static bool nextClick;

        internal static void Write(string line)
        {
            log.Add(line);
            if (echo) Console.WriteLine(line);
        }

        /// <summary>Clears the world, the scenes, the records, time, input and PlayerPrefs.</summary>
        public static void Reset()
        {
            World.Clear();
            buildersByIndex.Clear(); indexByName.Clear(); nameByIndex.Clear();
            log.Clear(); errors.Clear(); openedUrls.Clear(); androidCalls.Clear(); adCalls.Clear(); sounds.Clear(); gizmoLines.Clear();
            nextDown.Clear(); nextUp.Clear(); nextClick = false;
            Input.down.Clear(); Input.up.Clear(); Input.mouseDown = false; Input.mousePosition = Vector3.zero;
            Time.m_Time = Time.m_SinceLoad = 0; Time.timeScale = 1; Time.deltaTime = 0; Time.frameCount = 0;
            AudioListener.volume = 1;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.loadedLevel = 0; Application.loadedLevelName = "";
            // Random is seeded with 0 on every Reset here, so runs repeat exactly, while Unity
            // gives its generator a different seed on each start.
            Random.rng = new System.Random(0);
            PlayerPrefs.Forget();
            if (File.Exists(prefsPath)) File.Delete(prefsPath);
        }

        public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }

        /// <summary>Registers a scene: build creates its objects, as the scene file would.</summary>
        public static void AddScene(int index, string name, Action build)
        {
            buildersByIndex[index] = build;
            indexByName[name] = index;
            nameByIndex[index] = name;
        }

        /// <summary>Loads a registered scene now: the world is cleared, the builder runs, and
        /// then every script on an active object is woken.</summary>
        public static void LoadScene(int index)
        {
            Action build;
            if (!buildersByIndex.TryGetValue(index, out build))
            {
                Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            World.Clear();
            Application.loadedLevel = index;
            Application.loadedLevelName = nameByIndex[index];
            Time.m_SinceLoad = 0;
            World.loading = true;
            try { if (build != null) build(); }
            finally { World.loading = false; }
            foreach (GameObject go in World.objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray()) World.Wake(c);
        }
        public static void LoadScene(string name)
        {
            int index;
            if (indexByName.TryGetValue(name, out index)) LoadScene(index);
            else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
        }

        /// <summary>A left click at a screen point on the next frame.</summary>
        public static void Click(Vector3 screenPoint) { Input.mousePosition = screenPoint; nextClick = true; }
        /// <summary>A left click on the next frame at the screen point where the camera (the main
        /// one unless given) sees the middle of the object's collider.</summary>
        public static void Click(GameObject target, Camera camera = null)
        {
            if (camera == null) camera = Camera.main;
            Collider c = target.GetComponent<Collider>();
            Vector3 min, max;
            c.Box(out min, out max);
            Vector3 local = Quaternion.Inverse(camera.transform.rotation) * ((min + max) * 0.5f - camera.transform.position);
            Click(new Vector3(local.x, local.y, 0));
        }
        /// <summary>The key goes down on the next frame and up on the frame after.</summary>
        public static void Press(KeyCode key) { nextDown.Add(key); }

        /// <summary>Calls OnDrawGizmos on every script, as the editor does; the lines land in gizmoLines.</summary>
        public static void DrawGizmos()
        {
            foreach (MonoBehaviour mb in World.Behaviours()) World.Call(mb, "OnDrawGizmos", null);
        }

        /// <summary>Runs whole frames of dt seconds each (scaled by Time.timeScale).</summary>
        public static void Step(int frames = 1, float dt = 1f / 60)
        {
            for (int i = 0; i < frames; i++) Frame(dt);
        }
        /// <summary>Runs frames of dt seconds until at least the given seconds have passed.</summary>
        public static void Run(float seconds, float dt = 1f / 60)
        {
            Step((int)Math.Ceiling(seconds / dt - 1e-4), dt);
        }

        static void Frame(float dt)
        {
            Time.frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            Time.m_Time += Time.deltaTime;
            Time.m_SinceLoad += Time.deltaTime;
            Input.down.Clear(); Input.up.Clear();
            Input.down.UnionWith(nextDown); Input.up.UnionWith(nextUp);
            nextUp.Clear(); nextUp.UnionWith(nextDown); nextDown.Clear();
            Input.mouseDown = nextClick; nextClick = false;

            foreach (MonoBehaviour mb in World.Behaviours())
                if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed)
                {
                    mb.started = true;
                    object r = World.Call(mb, "Start", null);
                    if (r is System.Collections.IEnumerator e) mb.StartCoroutine(e);
                }
            // Physics steps once per frame with the frame's deltaTime and no FixedUpdate is sent,
            // while Unity steps physics and calls FixedUpdate at its fixed timestep, which can be
            // several times or not at all in one frame.
            World.Physics();
            World.Broadcast("Update");
            foreach (Coroutine c in World.coroutines.ToArray())
                if (!c.done && c.owner.gameObject.activeInHierarchy && c.Ready) c.Advance();
            foreach (Coroutine c in World.coroutines)
                if (c.done) c.owner.routines.Remove(c);
            World.coroutines.RemoveAll(c => c.done);
            World.Broadcast("LateUpdate");
            World.Broadcast("OnGUI");
            World.EndOfFrame();
        }
    }

    /// <summary>The objects of the loaded scene and the engine's own bookkeeping.</summary>
    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();
        internal static object pendingLoad;
        internal static bool loading;
        static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

        internal static void Clear()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            objects.Clear(); coroutines.Clear(); pendingDestroy.Clear(); contacts.Clear();
            pendingLoad = null;
        }

        internal static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb) yield return mb;
        }

        internal static IEnumerable<Collider> Colliders()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is Collider col && col.Live) yield return col;
        }

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            string line = e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace;
            Host.errors.Add(line);
            Host.Write(line);
        }

        static MethodInfo Find(Type type, string name)
        {
            Tuple<Type, string> key = Tuple.Create(type, name);
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                    .OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
            return methods[key] = m;
        }

        /// <summary>Calls a script method by name (private too) with no or one argument; null when
        /// the script has none. Exceptions are logged, as the engine does.</summary>
        internal static object Call(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { value } : null); }
            catch (Exception e) { Report(e); return null; }
        }

        /// <summary>Sends a message to every script on the object, enabled or not.</summary>
        internal static bool Deliver(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && Find(mb.GetType(), name) != null)
                {
                    received = true;
                    Call(mb, name, value);
                }
            return received;
        }

        internal static void Broadcast(string name)
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Call(mb, name, null);
        }

        internal static Component CreateComponent(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GO = go;
            go.components.Add(c);
            return c;
        }

        /// <summary>Awake, once, for a script on an active object outside a scene build.</summary>
        internal static void Wake(Component c)
        {
            if (loading || !(c is MonoBehaviour mb) || mb.awoken || !c.gameObject.activeInHierarchy) return;
            mb.awoken = true;
            Call(mb, "Awake", null);
        }

        internal static void Activated(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) Wake(c);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.m_Active) Activated(child.gameObject);
        }

        internal static void Deactivated(GameObject go)
        {
            foreach (Component c in go.components)
                if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            foreach (Transform child in go.transform.children)
                if (child.gameObject.m_Active) Deactivated(child.gameObject);
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray())
                    if (!(c is Transform)) DestroyNow(c);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
                go.destroyed = go.transform.destroyed = true;
                return;
            }
            if (obj is Transform) { DestroyNow(((Transform)obj).gameObject); return; }
            Component comp = (Component)obj;
            if (comp is MonoBehaviour mb)
            {
                if (mb.awoken) Call(mb, "OnDestroy", null);
                mb.StopAllCoroutines();
            }
            comp.gameObject.components.Remove(comp);
            comp.destroyed = true;
        }

        internal static void EndOfFrame()
        {
            foreach (KeyValuePair<Object, double> kv in pendingDestroy.ToArray())
                if (kv.Value <= Time.m_Time + 1e-6)
                {
                    pendingDestroy.Remove(kv);
                    DestroyNow(kv.Key);
                }
            object load = pendingLoad;
            pendingLoad = null;
            if (load is int i) Host.LoadScene(i);
            else if (load is string s) Host.LoadScene(s);
        }

        /// <summary>Moves bodies and agents, then sends the contacts that began or ended.</summary>
        internal static void Physics()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                    {
                        // A non-kinematic body only moves by its velocity here, with no gravity,
                        // forces or collision response, unlike Unity, where a newly added
                        // Rigidbody falls under gravity by default.
                        if (c is Rigidbody rb && !rb.isKinematic) go.transform.position += rb.velocity * Time.deltaTime;
                        if (c is NavMeshAgent agent) agent.Step();
                    }
            List<Collider> all = Colliders().ToList();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == rb && (ra != null || (!(a is CharacterController) && !(b is CharacterController)))) continue;
                    if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    Tuple<Collider, Collider> pair = Tuple.Create(a, b);
                    now.Add(pair);
                    if (!contacts.Contains(pair)) Contact(a, b, "Enter");
                }
            // Only Enter and Exit are sent in this stub; Unity also sends OnTriggerStay and
            // OnCollisionStay on each physics step while a contact lasts.
            foreach (Tuple<Collider, Collider> pair in contacts)
                if (!now.Contains(pair) && pair.Item1.Live && pair.Item2.Live) Contact(pair.Item1, pair.Item2, "Exit");
            contacts = now;
        }

        static void Contact(Collider a, Collider b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            Tell(a, b, trigger, phase);
            Tell(b, a, trigger, phase);
        }

        /// <summary>The collider's object and the object of its Rigidbody hear of the contact.</summary>
        static void Tell(Collider self, Collider other, bool trigger, string phase)
        {
            string name = (trigger ? "OnTrigger" : "OnCollision") + phase;
            object info = trigger ? (object)other : new Collision(other);
            Deliver(self.gameObject, name, info);
            Rigidbody rb = self.attachedRigidbody;
            if (rb != null && rb.gameObject != self.gameObject) Deliver(rb.gameObject, name, info);
        }

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original is Component oc ? oc.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Clone(src, null, map);
            copy.name = src.name + "(Clone)";
            copy.transform.position = position ?? src.transform.position;
            copy.transform.rotation = rotation ?? src.transform.rotation;
            foreach (KeyValuePair<Object, Object> kv in map)
                if (kv.Key is Component from && !(from is Transform)) CopyFields(from, (Component)kv.Value, map);
            foreach (Object o in map.Values.ToList()) if (o is Component c) Wake(c);
            return map[original];
        }

        static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.m_Active = src.m_Active;
            go.tag = src.tag;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
                if (!(c is Transform)) map[c] = CreateComponent(go, c.GetType());
            foreach (Transform child in src.transform.children) Clone(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>The engine's own components copy all their data; a script copies its public
        /// and [SerializeField] fields. References inside the copied tree point at the copies.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || !(engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    // A field that holds neither a UnityEngine Object nor an array of them, such
                    // as a List, a Dictionary or an int array, keeps the same reference, so the
                    // clone shares it with the original. Unity instead gives the clone its own
                    // copy of serialized lists and arrays and leaves unserialized types such as
                    // Dictionary to the field's initializer.
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (o != null && map.ContainsKey(o)) return map[o];
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }
}
