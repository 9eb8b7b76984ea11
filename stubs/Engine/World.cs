// Stand-in for the Unity engine's player loop: the scene's root objects, simulated time, the
// messages Unity sends by name (Awake, Start, Update, LateUpdate, OnGUI, OnDestroy, SendMessage), coroutines,
// deferred Destroy and Instantiate as a deep copy. Exceptions are logged and the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class World
    {
        /// <summary>
        /// Every frame advances simulated time by exactly this step, unlike Unity, where deltaTime
        /// follows the real length of each frame.
        /// </summary>
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<(Object obj, float at)> timedDestroy = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        public static int FrameCount { get; private set; }

        /// <summary>Drops every object, coroutine and setting: a fresh world (used by tests).</summary>
        public static void Reset()
        {
            MarkDestroyed(roots.SelectMany(Subtree).ToList());
            roots.Clear(); coroutines.Clear(); pendingDestroy.Clear(); timedDestroy.Clear();
            Time.Reset(); Input.Reset(); Application.Reset(); PlayerPrefs.Reload(); GUI.pendingClick = null;
        }

        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (var child in go.transform.children.ToList())
                foreach (var g in Subtree(child.gameObject)) yield return g;
        }

        public static IEnumerable<GameObject> ActiveObjects() =>
            roots.ToList().Where(r => r.activeInHierarchy).SelectMany(Subtree).Where(g => g.activeInHierarchy);

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = m;
        }

        internal static bool Invoke(Component c, string name)
        {
            if (!(c is MonoBehaviour)) return false;
            var m = Method(c.GetType(), name);
            if (m == null) return false;
            // The return value is discarded, so an Awake or Start written as an IEnumerator only
            // runs up to its first yield, whereas Unity runs an IEnumerator Start as a coroutine.
            try { m.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        internal static void SendMessage(GameObject go, string name)
        {
            // A name that no component implements is silently ignored here, unlike Unity's default
            // SendMessage, which logs an error when the message has no receiver.
            foreach (var c in go.components.ToList()) if (!c.destroyed) Invoke(c, name);
        }

        internal static void Awaken(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            // No OnEnable message follows Awake and none is ever sent in this stub, unlike Unity,
            // which calls OnEnable right after Awake on enabled behaviours.
            Invoke(c, "Awake");
        }

        internal static void Awaken(GameObject go)
        {
            foreach (var g in Subtree(go).Where(g => g.activeInHierarchy).ToList())
                foreach (var c in g.components.ToList()) Awaken(c);
        }

        /// <summary>One frame: Start, Update, coroutines, engine components, LateUpdate, OnGUI, then the end-of-frame destroys.</summary>
        public static void Frame()
        {
            FrameCount++;
            Time.Advance(FrameTime);
            var live = ActiveObjects().SelectMany(g => g.components).ToList();
            bool Runs(Component c) => !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
            foreach (var c in live.Where(c => c is MonoBehaviour && !c.started).ToList())
                if (Runs(c)) { c.started = true; Invoke(c, "Start"); }
            foreach (var c in live) if (c.started && Runs(c)) Invoke(c, "Update");
            RunCoroutines();
            foreach (var c in live) if (Runs(c)) c.EngineUpdate(Time.deltaTime);
            foreach (var c in live) if (c.started && Runs(c)) Invoke(c, "LateUpdate");
            // OnGUI runs once per frame here, while Unity calls it several times per frame, once
            // for each GUI event such as layout and repaint.
            foreach (var c in live) if (c.started && Runs(c)) Invoke(c, "OnGUI");
            GUI.pendingClick = null;
            EndOfFrame();
            Input.EndFrame();
        }

        public static void Wait(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Frame();
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines.Where(c => c.owner == (object)owner)) co.done = true;
        }

        static void Step(Coroutine co)
        {
            co.steppedFrame = FrameCount;
            while (!co.done)
            {
                if (co.stack.Count == 0) { co.done = true; return; }
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (co.done) return;
                if (!moved) { co.stack.Pop(); continue; }
                if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitingFor = top.Current;
                if (top.Current is WaitForSeconds w) co.wakeAt = Time.time + w.seconds;
                return;
            }
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToList())
            {
                if (co.done || co.owner == null || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (co.steppedFrame == FrameCount) continue;
                bool ready = co.waitingFor switch
                {
                    WaitForSeconds _ => Time.time >= co.wakeAt - 1e-5f,
                    AsyncOperation op => op.isDone,
                    Coroutine other => other.done,
                    _ => true
                };
                if (ready) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        // ---- destroy ----
        internal static void Destroy(Object obj, float t)
        {
            if (obj is null) return;
            if (t > 0) timedDestroy.Add((obj, Time.time + t));
            else pendingDestroy.Add(obj);
        }

        static void EndOfFrame()
        {
            foreach (var due in timedDestroy.Where(d => d.at <= Time.time + 1e-5f).ToList())
            {
                timedDestroy.Remove(due);
                pendingDestroy.Add(due.obj);
            }
            var now = pendingDestroy.ToList();
            pendingDestroy.Clear();
            foreach (var obj in now) DestroyNow(obj);
        }

        static void MarkDestroyed(List<GameObject> objects)
        {
            foreach (var g in objects) { g.destroyed = true; foreach (var c in g.components) c.destroyed = true; }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                var all = Subtree(go).ToList();
                foreach (var c in all.SelectMany(g => g.components).ToList()) if (c.awoken) Invoke(c, "OnDestroy");
                if (go.transform.parentTransform is null) roots.Remove(go); else go.transform.parentTransform.children.Remove(go.transform);
                MarkDestroyed(all);
            }
            else if (obj is Component c)
            {
                if (c.awoken) Invoke(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // ---- instantiate ----
        internal static Object Instantiate(Object original, Transform parent)
        {
            if (original is Component comp)
                return ((GameObject)Instantiate(comp.gameObject, parent)).GetComponent(comp.GetType());
            if (!(original is GameObject source))
            {
                // MemberwiseClone is a shallow copy, so arrays, lists and other reference fields
                // stay shared with the original, unlike Unity's Instantiate, which copies
                // serialized data into new containers.
                var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var clone = Clone(source, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            clone.name = source.name + "(Clone)";
            if (parent is null) roots.Add(clone);
            else { clone.transform.parentTransform = parent; parent.children.Add(clone.transform); }
            if (clone.activeInHierarchy) Awaken(clone);
            return clone;
        }

        static GameObject Clone(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name, false) { active = source.active };
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
            {
                var cc = Clone(child.gameObject, map);
                cc.transform.parentTransform = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && Serializable(f.FieldType))
                        yield return f;
        }

        static bool Serializable(Type t) =>
            t.IsArray ? Serializable(t.GetElementType())
            : t.IsGenericType ? t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0])
            : t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t));

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (var f in SerializedFields(from.GetType())) f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Array a:
                    var arr = (Array)a.Clone();
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
                    return arr;
                case IList list when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var l = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var item in list) l.Add(CopyValue(item, map));
                    return l;
            }
            var type = v.GetType();
            if (type.IsValueType) return v;
            var copy = Activator.CreateInstance(type, true);
            CopyFields(v, copy, map);
            return copy;
        }
    }
}
