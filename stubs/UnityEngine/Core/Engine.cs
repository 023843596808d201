// Stand-in for the Unity engine's player loop (written for the host): it keeps the live objects,
// calls the lifecycle methods, runs frames, coroutines and Invoke on its own clock (logging what a
// script's callback throws), destroys at the end of the frame, loads scenes through the loader that
// the host registers, clones object trees for Instantiate and fills a scene's serialized references
// with blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Stand-in only: the engine's loop, driven by the host or a test.</summary>
    public static class Engine
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        private class CoroutineState
        {
            public Coroutine handle;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public float resumeAt;
            public Coroutine waitFor;
        }

        private class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float repeat;
        }

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<CoroutineState> coroutines = new List<CoroutineState>();
        private static readonly List<Invocation> invocations = new List<Invocation>();
        private static readonly List<(Object obj, float due)> toDestroy = new List<(Object, float)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static string pendingScene;
        private static int fillDepth;

        /// <summary>Builds the named scene's objects; set by the host.</summary>
        public static Action<string> SceneLoader { get; set; }

        /// <summary>Forgets every object, coroutine and the clock, as on a fresh start.</summary>
        public static void Reset()
        {
            foreach (var go in objects)
            {
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
            }
            objects.Clear();
            coroutines.Clear();
            invocations.Clear();
            toDestroy.Clear();
            pendingScene = null;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.frameCount = 0;
            Application.QuitRequested = false;
            SceneState.activeScene = new SceneManagement.Scene();
        }

        /// <summary>The root objects of the scene, in creation order.</summary>
        public static IEnumerable<GameObject> Roots => LiveObjects().Where(g => g.transform.parent == null).ToList();

        /// <summary>A prefab asset: an object outside the scene that Instantiate clones into it.</summary>
        public static GameObject CreatePrefab(string name) => new GameObject(name, false);

        /// <summary>Sets a field, public or not, as a scene or prefab file would.</summary>
        public static void Set(object target, string field, object value)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, Members | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(target, value); return; }
                var p = t.GetProperty(field, Members | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(target, value); return; }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        /// <summary>Reads a field, public or not.</summary>
        public static object Get(object target, string field)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, Members | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(target);
                var p = t.GetProperty(field, Members | BindingFlags.DeclaredOnly);
                if (p != null) return p.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        /// <summary>Runs frames until the clock has moved on by the given seconds.</summary>
        public static void Advance(float seconds, float step = 0.05f)
        {
            float end = Time.time + seconds;
            do
            {
                Frame(Math.Max(0.0001f, Math.Min(step, end - Time.time)));
            } while (Time.time < end - 1e-5f && !Application.QuitRequested);
        }

        /// <summary>One frame: Start, Update, coroutines, Invoke, destruction, then a scene load.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;

            StartNew();
            // Only Update is called here: unlike Unity, which also calls FixedUpdate and
            // LateUpdate each frame, a script's FixedUpdate or LateUpdate never runs in this stub.
            foreach (var c in ActiveBehaviours().ToList())
                if (c.started && IsRunning(c)) CallLifecycle(c, "Update");

            foreach (var state in coroutines.ToList())
            {
                if (!coroutines.Contains(state)) continue;
                if (!IsAlive(state.handle.owner)) { Finish(state); continue; }
                if (state.waitFor != null && !state.waitFor.finished) continue;
                if (Time.time + 1e-5f < state.resumeAt) continue;
                state.waitFor = null;
                Step(state);
            }

            foreach (var inv in invocations.ToList())
            {
                if (inv.owner.destroyed) { invocations.Remove(inv); continue; }
                if (Time.time + 1e-5f < inv.due) continue;
                if (inv.repeat >= 0f) inv.due += Math.Max(inv.repeat, 0.0001f); else invocations.Remove(inv);
                // A method name that is not found is skipped silently here, while Unity logs an
                // error that the method couldn't be called.
                Call(() => FindMethod(inv.owner.GetType(), inv.method)?.Invoke(inv.owner, null));
            }

            foreach (var entry in toDestroy.ToList())
            {
                if (entry.due > Time.time + 1e-5f) continue;
                toDestroy.Remove(entry);
                DestroyNow(entry.obj);
            }

            Input.EndFrame();

            if (pendingScene != null)
            {
                var scene = pendingScene;
                pendingScene = null;
                foreach (var root in Roots.Where(r => !r.persistent)) DestroyNow(root);
                SceneState.activeScene = new SceneManagement.Scene { name = scene };
                if (SceneLoader == null) throw new InvalidOperationException("No scene loader is registered for " + scene);
                SceneLoader(scene);
            }
        }

        /// <summary>Start for each running behaviour not yet started: first in a frame, before its input and Update.</summary>
        public static void StartNew()
        {
            bool anyStarted = true;
            while (anyStarted)
            {
                anyStarted = false;
                foreach (var c in ActiveBehaviours().Where(c => !c.started).ToList())
                {
                    if (c.destroyed || c.started || !IsRunning(c)) continue;
                    c.started = true;
                    anyStarted = true;
                    CallLifecycle(c, "Start");
                }
            }
        }

        internal static void LoadScene(string name) => pendingScene = name;

        internal static IEnumerable<GameObject> LiveObjects() => objects.Where(g => !g.destroyed && g.inScene).ToList();

        private static IEnumerable<MonoBehaviour> ActiveBehaviours()
            => LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>());

        private static bool IsRunning(Behaviour c) => !c.destroyed && c.awoken && c.enabled && c.gameObject.activeInHierarchy;

        private static bool IsAlive(MonoBehaviour owner) => !owner.destroyed && owner.gameObject.activeInHierarchy;

        internal static void Register(GameObject go) => objects.Add(go);

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(Members | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == 0);
            methods[(type, name)] = found;
            return found;
        }

        internal static void CallLifecycle(Component c, string name)
        {
            var m = FindMethod(c.GetType(), name);
            if (m == null) return;
            object result = null;
            Call(() => result = m.Invoke(c, null));
            if (result is IEnumerator routine && c is MonoBehaviour mono) StartCoroutine(mono, routine);
        }

        /// <summary>
        /// Runs a script's callback as the engine does: an exception that it throws is logged and
        /// the caller goes on. False if it threw.
        /// </summary>
        public static bool Call(Action callback)
        {
            try
            {
                callback();
                return true;
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException t ? t.InnerException : e);
                return false;
            }
        }

        internal static void SendMessage(GameObject go, string name)
        {
            // A message that no component handles is ignored here, unlike Unity's SendMessage,
            // which by default logs an error when there is no receiver.
            foreach (var c in go.components.ToList()) CallLifecycle(c, name);
        }

        internal static void Awaken(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            CallLifecycle(c, "Awake");
            if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy) CallLifecycle(c, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            foreach (var g in Subtree(go.transform, true))
            {
                foreach (var c in g.components.ToList())
                {
                    if (now)
                    {
                        if (!c.awoken) Awaken(c);
                        else if (c is Behaviour b && b.enabled) CallLifecycle(c, "OnEnable");
                    }
                    else if (c.awoken && c is Behaviour b && b.enabled)
                    {
                        CallLifecycle(c, "OnDisable");
                    }
                }
            }
            if (!now) StopWhere(s => !s.handle.owner.gameObject.activeInHierarchy);
        }

        /// <summary>Stops the coroutines that match, marking them finished for their waiters.</summary>
        private static void StopWhere(Func<CoroutineState, bool> match)
        {
            foreach (var state in coroutines.Where(match).ToList()) Finish(state);
        }

        private static IEnumerable<GameObject> Subtree(Transform t, bool activeOnly)
        {
            yield return t.gameObject;
            foreach (var child in t.children.ToList())
            {
                if (activeOnly && !child.gameObject.activeSelf) continue;
                foreach (var g in Subtree(child, activeOnly)) yield return g;
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (obj is GameObject || obj is Component) toDestroy.Add((obj, Time.time + t));
            else obj.destroyed = true;
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                var all = Subtree(go.transform, false).ToList();
                foreach (var g in all)
                    foreach (var c in g.components.ToList()) DestroyComponent(c, g.activeInHierarchy);
                go.transform.parent?.children.Remove(go.transform);
                foreach (var g in all)
                {
                    g.destroyed = true;
                    objects.Remove(g);
                }
            }
            else if (obj is Component c)
            {
                DestroyComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void DestroyComponent(Component c, bool active)
        {
            if (c.destroyed) return;
            if (c.awoken && active && c is Behaviour b && b.enabled) CallLifecycle(c, "OnDisable");
            if (c.awoken) CallLifecycle(c, "OnDestroy");
            c.destroyed = true;
            StopWhere(s => ReferenceEquals(s.handle.owner, c));
            invocations.RemoveAll(i => ReferenceEquals(i.owner, c));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var state = new CoroutineState { handle = new Coroutine { owner = owner, routine = routine } };
            state.stack.Push(routine);
            if (!IsAlive(owner)) { state.handle.finished = true; return state.handle; }
            coroutines.Add(state);
            Step(state);
            return state.handle;
        }

        private static void Step(CoroutineState state)
        {
            while (state.stack.Count > 0)
            {
                var top = state.stack.Peek();
                bool more = false;
                // A coroutine that throws is logged and ends.
                if (!Call(() => more = top.MoveNext()))
                {
                    Finish(state);
                    return;
                }
                if (!more)
                {
                    state.stack.Pop();
                    continue;
                }
                switch (top.Current)
                {
                    case WaitForSeconds wait:
                        state.resumeAt = Time.time + wait.seconds;
                        return;
                    case Coroutine other:
                        state.waitFor = other;
                        return;
                    case IEnumerator nested:
                        state.stack.Push(nested);
                        continue;
                    default:
                        // Every other yielded value, WaitForEndOfFrame included, resumes on the
                        // next frame in this stub, whereas Unity resumes a WaitForEndOfFrame at
                        // the end of the same frame.
                        state.resumeAt = Time.time + 1e-4f;
                        return;
                }
            }
            Finish(state);
        }

        private static void Finish(CoroutineState state)
        {
            state.handle.finished = true;
            coroutines.Remove(state);
        }

        internal static void StopCoroutine(Coroutine routine)
        {
            if (routine == null) return;
            StopWhere(s => ReferenceEquals(s.handle, routine));
        }

        internal static void StopCoroutine(IEnumerator routine)
            => StopWhere(s => ReferenceEquals(s.handle.routine, routine));

        internal static void StopAllCoroutines(MonoBehaviour owner)
            => StopWhere(s => ReferenceEquals(s.handle.owner, owner));

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
            => invocations.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });

        internal static void CancelInvoke(MonoBehaviour owner, string method)
            => invocations.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));

        internal static bool IsInvoking(MonoBehaviour owner, string method)
            => invocations.Any(i => ReferenceEquals(i.owner, owner) && i.method == method);

        // ----- serialized fields -----

        private static bool IsEngineType(Type t) => t.Namespace != null && t.Namespace.StartsWith("UnityEngine");

        /// <summary>The fields that Unity saves: public ones and [SerializeField] ones.</summary>
        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object) && t != typeof(Object) && t != typeof(ScriptableObject); t = t.BaseType)
            {
                foreach (var f in t.GetFields(Members | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null) yield return f;
                }
            }
        }

        /// <summary>
        /// Gives a new component what its scene would: a null reference becomes a blank placeholder
        /// object named after the field (a prefab field's placeholder is not live in the scene),
        /// a null string is empty and a null list or array is empty.
        /// </summary>
        internal static void FillSerializedFields(object target)
        {
            if (IsEngineType(target.GetType()) || fillDepth > 5) return;
            var host = target as Component;
            fillDepth++;
            try
            {
                foreach (var f in SerializedFields(target.GetType()))
                {
                    if (f.GetValue(target) != null) continue;
                    var value = Placeholder(f.FieldType, f.Name, host);
                    if (value != null) f.SetValue(target, value);
                }
            }
            finally
            {
                fillDepth--;
            }
        }

        private static object Placeholder(Type type, string name, Component host)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type.IsAbstract || type.IsInterface || type.ContainsGenericParameters) return null;
            bool isPrefab = host == null || name.EndsWith("prefab", StringComparison.OrdinalIgnoreCase);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                // A null reference field gets a new blank object here, while Unity leaves an
                // unassigned reference null, so a script's null checks on such fields see a live
                // object in this stub.
                var go = new GameObject(name, false);
                var c = typeof(Transform).IsAssignableFrom(type) ? go.transform
                    : type == typeof(GameObject) ? null : go.AddComponent(type);
                if (!isPrefab)
                {
                    go.transform.SetParent(host.transform, false);
                    PlaceInScene(go, host.gameObject.inScene);
                }
                return (object)c ?? go;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                var o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
                FillSerializedFields(o);
                return o;
            }
            if (type.GetCustomAttribute<SerializableAttribute>() != null && !type.IsValueType && type.GetConstructor(Type.EmptyTypes) != null)
            {
                var o = Activator.CreateInstance(type);
                FillSerializedFields(o);
                return o;
            }
            return null;
        }

        // ----- Instantiate -----

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays)
        {
            if (original == null) throw new ArgumentException("The object to instantiate is null.");
            if (original is GameObject go) return CloneTree(go, parent, worldPositionStays, out _);
            if (original is Component c)
            {
                CloneTree(c.gameObject, parent, worldPositionStays, out var map);
                return (Object)map[c];
            }
            // Other objects, such as a ScriptableObject, get only a shallow copy here, so their
            // arrays, lists and nested objects stay shared with the original, whereas Unity's
            // Instantiate copies their serialized data.
            var copy = (Object)typeof(object).GetMethod("MemberwiseClone", Members).Invoke(original, null);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        private static GameObject CloneTree(GameObject original, Transform parent, bool worldPositionStays, out Dictionary<object, object> map)
        {
            map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            var root = CloneObjects(original, map, pairs);
            root.name = original.name + "(Clone)";
            foreach (var (from, to) in pairs) CopyFields(from, to, map);

            // Without a parent the clone takes the original's local position as its world
            // position, and with worldPositionStays only the position is put back, not the
            // rotation or scale; Unity keeps the original's world position and rotation in both
            // cases.
            var position = original.transform.position;
            if (parent != null)
            {
                root.transform.SetParent(parent, false);
                if (worldPositionStays) root.transform.position = position;
            }
            PlaceInScene(root, parent == null || parent.gameObject.inScene);
            return root;
        }

        /// <summary>Puts a tree built outside the scene into it (or keeps it out), waking it if active.</summary>
        private static void PlaceInScene(GameObject root, bool inScene)
        {
            foreach (var g in Subtree(root.transform, false)) g.inScene = inScene;
            if (root.activeInHierarchy)
                foreach (var g in Subtree(root.transform, true))
                    foreach (var c in g.components.ToList()) Awaken(c);
        }

        private static GameObject CloneObjects(GameObject original, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var copy = new GameObject(original.name, false);
            map[original] = copy;
            copy.tag = original.tag;
            copy.layer = original.layer;
            if (!original.activeSelf) copy.SetActive(false);
            var from = (RectTransform)original.transform;
            var to = (RectTransform)copy.transform;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.localRotation = from.localRotation;
            to.sizeDelta = from.sizeDelta;
            to.anchorMin = from.anchorMin;
            to.anchorMax = from.anchorMax;
            to.pivot = from.pivot;
            map[from] = to;
            foreach (var c in original.components)
            {
                if (c is Transform || c.destroyed) continue;
                var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                clone.gameObject = copy;
                copy.components.Add(clone);
                if (c is Behaviour b) ((Behaviour)clone).enabledRaw = b.enabled;
                map[c] = clone;
                pairs.Add((c, clone));
            }
            foreach (var child in original.transform.children)
            {
                var childCopy = CloneObjects(child.gameObject, map, pairs);
                childCopy.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        private static IEnumerable<FieldInfo> CopiedFields(Type type)
        {
            if (!IsEngineType(type)) return SerializedFields(type);
            var fields = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                fields.AddRange(t.GetFields(Members | BindingFlags.DeclaredOnly).Where(f => !f.IsInitOnly && !f.IsLiteral));
            return fields;
        }

        private static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (var f in CopiedFields(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), map, f.GetValue(to)));
        }

        private static object CopyValue(object value, Dictionary<object, object> map, object fallback)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _:
                    return value;
                case Delegate _:
                    return fallback;
                case Array array:
                {
                    var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, null), i);
                    return copy;
                }
            }
            var type = value.GetType();
            if (type.IsValueType) return value;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value) list.Add(CopyValue(item, map, null));
                return list;
            }
            // A UnityEvent field gets a fresh, empty event here, so persistent listeners set on
            // the original are lost, while Unity's Instantiate copies them to the clone.
            if (typeof(Events.UnityEventBase).IsAssignableFrom(type)) return Activator.CreateInstance(type);
            if (type.GetCustomAttribute<SerializableAttribute>() != null && type.GetConstructor(Type.EmptyTypes) != null)
            {
                var copy = Activator.CreateInstance(type);
                CopyFields(value, copy, map);
                return copy;
            }
            return fallback;
        }
    }
}
