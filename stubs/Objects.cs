// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, RectTransform): plain, only the members that the scripts
// and the host call. A destroyed object compares equal to null, as the engine's objects do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static void Destroy(Object o) { Engine.Destroy(o); }
        public static void DontDestroyOnLoad(Object o) { Engine.KeepOnLoad(o); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Engine.Clone(original, Tuple.Create(position, rotation));
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeField = true, keep, prefab;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] componentTypes)
        {
            this.name = name;
            transform = componentTypes.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.Register(this);
            foreach (Type t in componentTypes.Where(t => t != typeof(RectTransform))) AddComponent(t);
        }

        public bool activeSelf { get { return activeField; } }
        public bool activeInHierarchy { get { return activeField && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeSelf; } set { SetActive(value); } }
        public void SetActive(bool value)
        {
            if (value == activeField) return;
            activeField = value;
            Engine.ActiveChanged(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }
        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        /// <summary>Calls the method on each of the object's scripts; like the engine, says so when none has it.</summary>
        public void SendMessage(string method)
        {
            if (!Engine.Send(this, method, null, false)) Engine.Output("SendMessage " + method + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            // Matches the exact name only, while Unity's GameObject.Find also accepts a path of
            // names separated by '/'.
            return Engine.Objects().FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined simply gives null here, while Unity throws for a tag that
            // is not defined.
            return Engine.Objects().FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so changing it sends no OnEnable or OnDisable, which setting Unity's
        /// enabled property does.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Starts even on an inactive object, while Unity refuses to start a coroutine on an
        /// inactive object and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }
        public Coroutine StartCoroutine(string method)
        {
            return Engine.StartRoutine(this, (IEnumerator)Engine.Call(this, method, null));
        }
        public void Invoke(string method, float time) { Engine.Schedule(this, method, time); }
    }

    public sealed class Coroutine { }

    public class Transform : Component
    {
        Vector3 local;
        Quaternion localRot = Quaternion.identity;
        Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get { return local; } set { local = value; } }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Vector3 localScale = Vector3.one;

        public Transform parent { get { return parentField; } }
        /// <summary>
        /// Keeps world position and rotation but not world scale, since localScale is left
        /// unchanged. Unity's SetParent also preserves world scale.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            if (!(parentField is null)) parentField.children.Remove(this);
            parentField = newParent;
            if (!(newParent is null)) newParent.children.Add(this);
            position = p;
            rotation = r;
        }

        public Vector3 position
        {
            get { return parentField is null ? local : parentField.position + parentField.rotation * Vector3.Scale(parentField.Scale, local); }
            set
            {
                if (parentField is null) { local = value; return; }
                Vector3 v = Quaternion.Inverse(parentField.rotation) * (value - parentField.position), s = parentField.Scale;
                local = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
            }
        }
        public Quaternion rotation
        {
            get { return parentField is null ? localRot : parentField.rotation * localRot; }
            set { localRot = parentField is null ? value : Quaternion.Inverse(parentField.rotation) * value; }
        }
        Vector3 Scale { get { return parentField is null ? localScale : Vector3.Scale(parentField.Scale, localScale); } }

        public void Rotate(Vector3 axis, float angle) { localRot = localRot * Quaternion.AngleAxis(angle, axis); }
        public void Translate(Vector3 translation) { position = position + rotation * translation; }
    }

    /// <summary>A uGUI transform: its anchored position is its local x and y.</summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get { return localPosition; } }
    }

    /// <summary>
    /// The type argument is ignored, so AddComponent never adds the required component, unlike
    /// Unity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
