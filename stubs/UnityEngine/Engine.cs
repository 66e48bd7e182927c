// Stand-in for the Unity engine's player loop: the scene's objects, the life cycle of scripts
// (Awake, Start, FixedUpdate, Update, LateUpdate), coroutines, Instantiate and Destroy, messages
// sent by name, scene switches and the log. Not an engine API: the start program (host/) and the
// tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        public static TextWriter Output = Console.Out;
        public static int ErrorCount;
        public static string CurrentScene;
        public static int FrameCount;
        public static int SceneLoads;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingScene;
        static bool building, assetMode;
        internal static float time, frameDelta, fixedAccumulator;
        internal static bool inFixedStep;

        public static void Print(string line) { Output.WriteLine(line); }

        internal static void LogError(string message) { ErrorCount++; Print("error: " + message); }

        static void LogException(Exception e, string where)
        {
            string at = string.Empty;
            foreach (string line in (e.StackTrace ?? string.Empty).Split('\n'))
                if (line.Contains(" in ") || line.Contains("at ")) { at = line.Trim(); break; }
            LogError(e.GetType().Name + ": " + e.Message + " (" + where + ") " + at);
        }

        /// <summary>Forgets every object, scene and resource: a new start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject root in new List<GameObject>(roots)) DestroyNow(root);
            roots.Clear(); resources.Clear(); scenes.Clear(); pendingDestroy.Clear();
            pendingScene = null; CurrentScene = null; building = assetMode = false;
            time = frameDelta = fixedAccumulator = 0; FrameCount = 0; ErrorCount = 0;
            Time.timeScale = 1;
            PlayerPrefs.Forget();
        }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Objects made inside build are prefabs: kept out of the scene until instantiated.</summary>
        public static GameObject MakeAsset(Func<GameObject> build)
        {
            bool was = assetMode;
            assetMode = true;
            try { return build(); } finally { assetMode = was; }
        }

        public static void AddResource(string path, Object asset) { resources[path] = asset; }

        public static List<GameObject> Roots { get { return new List<GameObject>(roots); } }

        public static void LoadScene(string name)
        {
            pendingScene = name;
            SwitchScene();
        }

        internal static void RequestScene(string name) { pendingScene = name; }

        static void SwitchScene()
        {
            string name = pendingScene;
            pendingScene = null;
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                LogError("Level '" + name + "' couldn't be loaded");
                return;
            }
            foreach (GameObject root in new List<GameObject>(roots)) DestroyNow(root);
            pendingDestroy.Clear();
            CurrentScene = name;
            SceneLoads++;
            Print("scene: " + name);
            building = true;
            try { build(); }
            catch (Exception e) { LogException(e, "building " + name); }
            finally { building = false; }
            foreach (GameObject root in new List<GameObject>(roots)) Wake(root);
        }

        /// <summary>Runs the game for about that long, a frame at a time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame(FrameTime);
        }

        public static void Frame(float dt)
        {
            FrameCount++;
            RunStarts();
            float scaled = dt * Time.timeScale;
            time += scaled;
            fixedAccumulator += scaled;
            // Fixed steps here catch up with all of a frame's scaled time, however many steps that
            // takes. Unity caps how much time one frame may hand to fixed steps
            // (Time.maximumDeltaTime), so a long dt gives more FixedUpdate calls here than in
            // Unity.
            while (fixedAccumulator >= Time.fixedStep - 1e-6f)
            {
                fixedAccumulator -= Time.fixedStep;
                inFixedStep = true;
                CallAll("FixedUpdate");
                Physics.Step(Time.fixedStep);
                inFixedStep = false;
                RunStarts();
            }
            frameDelta = scaled;
            CallAll("Update");
            RunCoroutines();
            CallAll("LateUpdate");
            foreach (Object o in new List<Object>(pendingDestroy)) DestroyNow(o);
            pendingDestroy.Clear();
            if (pendingScene != null) SwitchScene();
        }

        // ---- objects and their life cycle

        internal static bool IsLive(GameObject go) { return !go.destroyed && go.activeInHierarchy; }

        internal static void Created(GameObject go)
        {
            if (assetMode) go.isAsset = true;
            else roots.Add(go);
        }

        internal static void AddRoot(GameObject go) { if (!go.isAsset && !roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !building && IsLive(c.gameObject)) Awake(mb);
        }

        static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken) return;
            mb.awoken = true;
            Invoke(mb, "Awake");
        }

        /// <summary>Wakes the scripts of an object that has become active; stops the coroutines of one that has not.</summary>
        internal static void ActivityChanged(GameObject go)
        {
            if (building) return;
            if (IsLive(go)) Wake(go);
            else StopTree(go.transform);
        }

        static void Wake(GameObject go)
        {
            if (!IsLive(go)) return;
            foreach (Component c in new List<Component>(go.components))
                if (c is MonoBehaviour && IsLive(go)) Awake((MonoBehaviour)c);
            foreach (Transform child in new List<Transform>(go.transform.children)) Wake(child.gameObject);
        }

        static void StopTree(Transform t)
        {
            foreach (Component c in t.gameObject.components)
                if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
            foreach (Transform child in t.children) StopTree(child);
        }

        /// <summary>Every script of the scene on an active object, in the order the objects were made.</summary>
        internal static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (Component c in LiveComponents()) if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
            return list;
        }

        internal static List<Component> LiveComponents()
        {
            List<Component> list = new List<Component>();
            foreach (GameObject root in roots) CollectComponents(root.transform, list);
            return list;
        }

        static void CollectComponents(Transform t, List<Component> list)
        {
            if (!t.gameObject.activeField || t.gameObject.destroyed) return;
            foreach (Component c in t.gameObject.components) if (!c.destroyed) list.Add(c);
            foreach (Transform child in t.children) CollectComponents(child, list);
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 20; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in LiveBehaviours())
                {
                    if (mb.started || !mb.enabled || mb.destroyed || !IsLive(mb.gameObject)) continue;
                    Awake(mb);
                    mb.started = true;
                    any = true;
                    Invoke(mb, "Start");
                }
                if (!any) return;
            }
        }

        /// <summary>
        /// Only Awake, Start, FixedUpdate, Update and LateUpdate are sent as life-cycle messages.
        /// OnEnable, OnDisable and OnDestroy, which Unity sends, are never called by this stub.
        /// </summary>
        static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
                if (mb.started && mb.enabled && !mb.destroyed && IsLive(mb.gameObject)) Invoke(mb, message);
        }

        static MethodInfo Find(Type type, string name, int args)
        {
            string key = type.FullName + "." + name + "/" + args;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(Object) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
            methods[key] = found;
            return found;
        }

        internal static bool Has(object target, string name, int args) { return Find(target.GetType(), name, args) != null; }

        /// <summary>Calls a method by name; an exception is logged, as the engine logs it, and the game goes on.</summary>
        internal static object Invoke(object target, string name, params object[] args)
        {
            MethodInfo m = Find(target.GetType(), name, args.Length);
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException, target.GetType().Name + "." + name); }
            return null;
        }

        internal static void SendMessage(GameObject go, string name)
        {
            if (!IsLive(go)) return;
            bool received = false;
            foreach (Component c in new List<Component>(go.components))
                if (c is MonoBehaviour && Has(c, name, 0)) { received = true; Invoke(c, name); }
            if (!received) LogError("SendMessage " + name + " has no receiver!");
        }

        /// <summary>Sends a physics message to each script of the object that takes it.</summary>
        internal static void Notify(GameObject go, string name, object arg)
        {
            // A receiver must declare exactly one parameter here. Unity also calls physics message
            // methods declared with none, such as OnCollisionEnter(), but this stub skips them.
            if (!IsLive(go)) return;
            foreach (Component c in new List<Component>(go.components))
                if (c is MonoBehaviour && !c.destroyed && Has(c, name, 1)) Invoke(c, name, arg);
        }

        // ---- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!IsLive(owner.gameObject))
            {
                LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { routine = routine, methodName = methodName, owner = owner };
            owner.coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
            }
            catch (Exception e) { c.done = true; LogException(e, c.owner.GetType().Name + " coroutine"); return; }
            object current = c.routine.Current;
            c.resumeFrame = FrameCount + 1;
            c.resumeAt = 0;
            c.waitFor = current as Coroutine;
            WaitForSeconds wait = current as WaitForSeconds;
            if (wait != null) c.resumeAt = time + wait.seconds;
        }

        static void RunCoroutines()
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                foreach (Coroutine c in new List<Coroutine>(mb.coroutines))
                {
                    if (c.done || !IsLive(mb.gameObject) || mb.destroyed) continue;
                    bool ready = c.waitFor != null ? c.waitFor.done : FrameCount >= c.resumeFrame && time >= c.resumeAt - 1e-5f;
                    if (ready) Step(c);
                }
                mb.coroutines.RemoveAll(x => x.done);
            }
        }

        // ---- Instantiate and Destroy

        internal static void Destroy(Object obj)
        {
            // A Transform is ignored here with no log, whereas Unity logs an error when a
            // Transform is destroyed.
            if (ReferenceEquals(obj, null) || obj.destroyed || obj is Transform) return;
            if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                Transform parent = go.transform.parent;
                if (parent != null) parent.children.Remove(go.transform);
                else roots.Remove(go);
                MarkDestroyed(go);
                return;
            }
            Component c = (Component)obj;
            c.destroyed = true;
            c.gameObject.components.Remove(c);
            if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
            }
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        /// <summary>Copies an object with its children and the fields of its components; references
        /// into the copied object point into the copy. The copy is placed at the scene's root.</summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            // Any other Object, such as a Material or AudioClip, comes back as the same instance.
            // Unity's Instantiate makes a new copy of it.
            if (source == null) return original;
            bool wasAsset = assetMode;
            assetMode = false;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy;
            try { copy = CopyNode(source, null, map); }
            finally { assetMode = wasAsset; }
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            copy.transform.localPos = position ?? source.transform.position;
            copy.transform.localRot = rotation ?? source.transform.rotation;
            copy.transform.localScl = source.transform.lossyScale;
            if (!building) Wake(copy);
            return map[original];
        }

        static GameObject CopyNode(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name);
            dst.activeField = src.activeField;
            if (parent != null) dst.transform.SetParentKeepLocal(parent);
            dst.transform.localPos = src.transform.localPos;
            dst.transform.localRot = src.transform.localRot;
            dst.transform.localScl = src.transform.localScl;
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.owner = dst;
                dst.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children) CopyNode(child.gameObject, dst.transform, map);
            return dst;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly)
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null)) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value) copy.Add(CopyValue(item, map));
                return copy;
            }
            // Any other reference value, such as an instance of a [Serializable] class, is shared
            // by the original and the copy here. Unity's serializer gives the copy its own
            // instance.
            return value;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal string methodName;
        internal MonoBehaviour owner;
        internal bool done;
        internal int resumeFrame;
        internal float resumeAt;
        internal Coroutine waitFor;
    }

    /// <summary>Resumes a coroutine after that many seconds of game time (scaled by Time.timeScale).</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
