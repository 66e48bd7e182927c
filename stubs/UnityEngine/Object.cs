// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. Only the members the game's scripts call (and AddComponent, with
// which the start program builds its scenes), doing the plain work those scripts rely on; the
// frame loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName = string.Empty;
        internal bool destroyed;
        static int lastId;
        internal readonly int id = ++lastId;

        public string name { get { return gameObjectOf() != null ? gameObjectOf().objectName : objectName; } set { if (gameObjectOf() != null) gameObjectOf().objectName = value; else objectName = value; } }
        internal virtual GameObject gameObjectOf() { return null; }

        public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
        /// <summary>The object goes at the end of the frame; until then it is still there.</summary>
        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        /// <summary>As in the engine, a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// This stub gives only the name. Unity's Object.ToString also adds the type in brackets,
        /// as in "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeField = true;
        internal bool isAsset;
        Transform trans;

        public GameObject(string name)
        {
            this.name = name;
            trans = new Transform();
            trans.owner = this;
            components.Add(trans);
            Engine.Created(this);
        }

        public Transform transform { get { return trans; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeField; } }
        public bool activeInHierarchy { get { return activeField && (trans.parent == null ? !isAsset : trans.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (activeField == value) return;
            activeField = value;
            Engine.ActivityChanged(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T && !c.destroyed) return (T)(object)c;
            return default(T);
        }

        /// <summary>Builds a component on this object, as the editor does when a scene is made.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.owner = this;
            components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        /// <summary>Calls the method of that name, whatever its access, on each script of this object.</summary>
        public void SendMessage(string methodName) { Engine.SendMessage(this, methodName); }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal override GameObject gameObjectOf() { return owner; }

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        /// <summary>Searches this object and its active children, depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found)
        {
            if (!t.gameObject.activeInHierarchy && t.parent != null) return;
            foreach (Component c in t.gameObject.components) if (c is T && !c.destroyed) found.Add((T)(object)c);
            foreach (Transform child in t.children) Collect(child, found);
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool enabledField = true;
        public bool enabled { get { return enabledField; } set { enabledField = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

        /// <summary>Starts the method of that name; only such a start can be stopped by name.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            // A name with no matching method gives null here with no log, whereas Unity logs an
            // error that the coroutine couldn't be started.
            IEnumerator routine = Engine.Invoke(this, methodName) as IEnumerator;
            return routine == null ? null : Engine.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in coroutines) if (c.methodName == methodName) c.done = true;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines) c.done = true;
        }
    }

    public sealed class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentField;
        [SerializeField] internal Vector3 localPos;
        [SerializeField] internal Quaternion localRot = Quaternion.identity;
        [SerializeField] internal Vector3 localScl = Vector3.one;

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public Vector3 lossyScale { get { return parentField == null ? localScl : Vector3.Scale(parentField.lossyScale, localScl); } }

        public Vector3 position
        {
            get { return parentField == null ? localPos : parentField.TransformPoint(localPos); }
            set { localPos = parentField == null ? value : parentField.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentField == null ? localRot : parentField.rotation * localRot; }
            set { localRot = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, q = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : q.x / s.x, s.y == 0 ? 0 : q.y / s.y, s.z == 0 ? 0 : q.z / s.z);
        }

        /// <summary>Setting the parent keeps the object where it is in the world.</summary>
        public Transform parent
        {
            get { return parentField; }
            set
            {
                if (ReferenceEquals(value, parentField)) return;
                Vector3 pos = position, scale = lossyScale;
                Quaternion rot = rotation;
                SetParentKeepLocal(value);
                position = pos;
                rotation = rot;
                Vector3 ps = parentField == null ? Vector3.one : parentField.lossyScale;
                localScl = new Vector3(ps.x == 0 ? scale.x : scale.x / ps.x, ps.y == 0 ? scale.y : scale.y / ps.y, ps.z == 0 ? scale.z : scale.z / ps.z);
                Engine.ActivityChanged(gameObject);
            }
        }

        internal void SetParentKeepLocal(Transform value)
        {
            if (parentField != null) parentField.children.Remove(this);
            else Engine.RemoveRoot(gameObject);
            parentField = value;
            if (value != null) value.children.Add(this);
            else Engine.AddRoot(gameObject);
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
