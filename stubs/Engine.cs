// Stand-in for the Unity engine's player loop: the scene's objects, scene loading, the messages
// found by name (Awake, Start, FixedUpdate, Update, LateUpdate, collisions and triggers), Destroy
// at the end of the frame, coroutines and Invoke. Plain: the host registers scene builders, sets
// the input and steps frames; what happens is reported through Output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Receives each Debug.Log line, native call, sound and scene load.</summary>
        public static Action<string> Output = Console.WriteLine;
        public static bool QuitRequested { get; internal set; }
        static int frameCount;
        /// <summary>
        /// Each frame here lasts exactly 0.02 s times timeScale and runs FixedUpdate once with that
        /// same step. In Unity the frame time varies, and FixedUpdate may run zero or several times
        /// in a frame.
        /// </summary>
        const float FrameTime = 0.02f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static double now;
        static bool building;

        class Routine { public MonoBehaviour owner; public IEnumerator body; public double wake; public int wakeFrame; }
        class Invocation { public MonoBehaviour owner; public string method; public double due; }

        // ---- the host's part ----
        public static void RegisterScene(string name, Action build) { builders[name] = build; }
        public static void LoadScene(string name)
        {
            foreach (GameObject o in objects.Where(o => !Root(o).keep).ToList()) Kill(o);
            objects.RemoveAll(o => o.destroyed);
            building = true;
            try { builders[name](); }
            finally { building = false; }
            Output("scene: " + name);
            foreach (GameObject o in objects.ToList()) AwakeAll(o);
        }

        /// <summary>Keeps a template object out of the scene: it gets no messages and Find does not see it.</summary>
        public static GameObject Prefab(GameObject template)
        {
            foreach (Transform t in Tree(template.transform)) { t.gameObject.prefab = true; objects.Remove(t.gameObject); }
            return template;
        }

        /// <summary>Every object of the scene, inactive ones too, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects() { return objects.Where(o => !o.destroyed).ToList(); }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            RunStarts();
            if (Time.timeScale > 0)
            {
                Broadcast("FixedUpdate");
                Rigidbody.Step(Time.deltaTime);
            }
            Broadcast("Update");
            RunRoutines();
            RunInvocations();
            Broadcast("LateUpdate");
            Input.EndFrame();
            EndOfFrame();
        }

        public static void SetKey(KeyCode key, bool down) { Input.Set(key, down); }
        public static void SetTouch(Vector2? position, TouchPhase phase) { Input.SetTouch(position, phase); }
        public static void SetTilt(float x) { Input.acceleration = new Vector3(x, 0, 0); }
        public static IEnumerable<KeyValuePair<string, object>> SavedPrefs() { return PlayerPrefs.values.OrderBy(p => p.Key); }

        /// <summary>Physics reports a trigger or a collision to both objects.</summary>
        public static void Contact(GameObject a, GameObject b, string message)
        {
            bool collision = message.StartsWith("OnCollision");
            // Only enabled scripts with a one-parameter handler receive these messages here. Unity
            // also sends collision and trigger messages to disabled scripts, and also calls
            // OnCollision handlers declared without the Collision argument.
            Send(a, message, collision ? (object)new Collision(b) : Collider(b), true);
            Send(b, message, collision ? (object)new Collision(a) : Collider(a), true);
        }
        static Collider Collider(GameObject o) { return o.GetComponent<Collider>() ?? o.AddComponent<Collider>(); }

        // ---- objects ----
        internal static void Register(GameObject o) { objects.Add(o); }
        static GameObject Root(GameObject o) { return o.transform.parent is null ? o : Root(o.transform.parent.gameObject); }
        static IEnumerable<Transform> Tree(Transform t) { return new[] { t }.Concat(t.children.ToList().SelectMany(Tree)); }
        static IEnumerable<MonoBehaviour> Behaviours(GameObject o) { return o.components.OfType<MonoBehaviour>().ToList(); }

        internal static void KeepOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            // Marks the root of whatever object is passed. Unity's DontDestroyOnLoad applies only
            // to root objects or components on them.
            if (!(go is null)) Root(go).keep = true;
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour b && !building && !c.gameObject.prefab && c.gameObject.activeInHierarchy) Wake(b);
        }

        internal static void ActiveChanged(GameObject o)
        {
            if (o.prefab) return;
            // Activating or deactivating sends no OnEnable or OnDisable message here, unlike
            // Unity.
            if (o.activeInHierarchy) { if (!building) AwakeAll(o); }
            else routines.RemoveAll(r => Tree(o.transform).Contains(r.owner.transform));
        }

        static void AwakeAll(GameObject o)
        {
            foreach (Transform t in Tree(o.transform).Where(t => t.gameObject.activeInHierarchy))
                foreach (MonoBehaviour b in Behaviours(t.gameObject)) Wake(b);
        }
        static void Wake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake", null);
        }

        internal static void Destroy(Object o) { if (!(o is null) && !doomed.Contains(o)) doomed.Add(o); }

        static void Kill(GameObject o)
        {
            foreach (Transform t in Tree(o.transform))
            {
                t.gameObject.destroyed = true;
                foreach (Component c in t.gameObject.components) c.destroyed = true;
            }
            o.transform.parent?.children.Remove(o.transform);
        }

        internal static Object Clone(Object original, Tuple<Vector3, Quaternion> place)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object mapped)) f.SetValue(c, mapped);
            if (place != null) { copy.transform.position = place.Item1; copy.transform.rotation = place.Item2; }
            if (!building) AwakeAll(copy);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeField = source.activeField };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (!(parent is null)) copy.transform.SetParent(parent);
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private and unserialized ones included, and
                // the clone shares lists and arrays with the original. Unity's Instantiate copies
                // serialized data into collections of the clone's own.
                Component clone = c.Copy();
                clone.gameObject = copy;
                if (clone is MonoBehaviour b) { b.awoken = false; b.started = false; }
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children.ToList()) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // ---- messages ----
        internal static object Call(MonoBehaviour b, string method, object arg)
        {
            MethodInfo m = Find(b.GetType(), method, arg != null);
            if (m == null) return null;
            try { return m.Invoke(b, arg == null ? null : new[] { arg }); }
            catch (TargetInvocationException e)
            {
                Output("exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + b.GetType().Name + "." + method);
                return null;
            }
        }

        static MethodInfo Find(Type type, string method, bool withArg)
        {
            if (methods.TryGetValue((type, method + withArg), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (withArg ? 1 : 0));
            return methods[(type, method + withArg)] = found;
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        internal static bool Send(GameObject o, string method, object arg, bool onlyEnabled)
        {
            bool received = false;
            foreach (MonoBehaviour b in Behaviours(o))
                if (!b.destroyed && o.activeInHierarchy && (!onlyEnabled || b.enabled) && Find(b.GetType(), method, arg != null) != null)
                {
                    received = true;
                    Call(b, method, arg);
                }
            return received;
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour b in objects.ToList().SelectMany(Behaviours))
                if (b.awoken && !b.started && Live(b))
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
        }

        static void Broadcast(string method)
        {
            foreach (MonoBehaviour b in objects.ToList().SelectMany(Behaviours).Where(b => Find(b.GetType(), method, false) != null).ToList())
                if (b.started && Live(b)) Call(b, method, null);
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (Advance(r)) routines.Add(r);
            return new Coroutine();
        }

        static bool Advance(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            // Any yielded value other than WaitForSeconds resumes on the next frame, including a
            // yielded Coroutine. Unity waits for a yielded Coroutine to finish, and for
            // WaitForEndOfFrame until the frame ends.
            r.wake = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            r.wakeFrame = frameCount + 1;
            return true;
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToList())
            {
                if (frameCount < r.wakeFrame || now < r.wake - 1e-6) continue;
                if (!Advance(r)) routines.Remove(r);
            }
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay)
        {
            invocations.Add(new Invocation { owner = owner, method = method, due = now + delay });
        }

        static void RunInvocations()
        {
            foreach (Invocation i in invocations.Where(i => now >= i.due - 1e-6).ToList())
            {
                invocations.Remove(i);
                Call(i.owner, i.method, null);
            }
        }

        // ---- end of frame ----
        static void EndOfFrame()
        {
            foreach (Object o in doomed.ToList())
            {
                if (o is GameObject go) Kill(go);
                else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            doomed.Clear();
            AsyncOperation load = loads.FirstOrDefault(l => l.allowSceneActivation);
            if (load != null)
            {
                loads.Clear();
                LoadScene(load.scene);
            }
            // Coroutines stop and Invoke calls drop with their object; deactivation stops coroutines at once.
            objects.RemoveAll(o => o.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
            invocations.RemoveAll(i => i.owner.destroyed);
        }
    }
}
