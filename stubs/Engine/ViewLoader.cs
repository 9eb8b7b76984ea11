// Stand-in for Unity's prefab files: builds a prefab GameObject tree from a plain text view.
// One object a line, two spaces of indent per level, then the name, component type names and
// key=value properties (pos, scale, active, text, size, sprite, clip, loop, event, Type.member).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class ViewLoader
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        public static GameObject Load(string path)
        {
            var stack = new List<GameObject>();
            var references = new List<Action<Dictionary<string, GameObject>>>();
            GameObject root = null;
            foreach (var raw in File.ReadAllLines(path))
            {
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
                int depth = (raw.Length - raw.TrimStart(' ').Length) / 2;
                var tokens = Tokens(raw.Trim());
                var go = new GameObject(tokens[0], depth == 0);
                if (depth == 0) root = go;
                else { go.transform.parentTransform = stack[depth - 1].transform; stack[depth - 1].transform.children.Add(go.transform); }
                if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go);
                foreach (var token in tokens.Skip(1)) Apply(go, token, references);
            }
            var byName = new Dictionary<string, GameObject>();
            // References are matched by name once the whole tree exists, and when two objects
            // share a name the first one in depth-first order wins; a Unity prefab keeps every
            // reference pointing at its own object, whatever the names.
            foreach (var g in World.Subtree(root)) byName.TryAdd(g.name, g);
            foreach (var r in references) r(byName);
            return root;
        }

        static List<string> Tokens(string line)
        {
            var list = new List<string>();
            var current = new System.Text.StringBuilder();
            bool quoted = false;
            foreach (char ch in line)
            {
                if (ch == '"') quoted = !quoted;
                else if (ch == ' ' && !quoted) { if (current.Length > 0) list.Add(current.ToString()); current.Clear(); }
                else current.Append(ch);
            }
            if (current.Length > 0) list.Add(current.ToString());
            return list;
        }

        static T Get<T>(GameObject go) where T : Component => go.GetComponent<T>() ?? go.AddComponent<T>();

        static void Apply(GameObject go, string token, List<Action<Dictionary<string, GameObject>>> references)
        {
            int eq = token.IndexOf('=');
            if (eq < 0) { if (go.GetComponent(FindType(token)) == null) go.AddComponent(FindType(token)); return; }
            string key = token.Substring(0, eq), value = token.Substring(eq + 1);
            switch (key)
            {
                case "pos": go.transform.localPosition = (Vector3)Convert(value, typeof(Vector3)); break;
                case "scale": go.transform.localScale = (Vector3)Convert(value, typeof(Vector3)); break;
                case "active": go.active = bool.Parse(value); break;
                case "text": Get<Text>(go).text = value; break;
                case "size": Get<BoxCollider2D>(go).size = (Vector3)Convert(value, typeof(Vector3)); break;
                case "sprite": Get<Image>(go).sprite = new Sprite { name = value }; break;
                case "clip": Get<Animator>(go).clipLength = (float)Convert(value, typeof(float)); break;
                case "loop": Get<Animator>(go).loop = bool.Parse(value); break;
                case "event": Get<Animator>(go).events.Add(value); break;
                default:
                    int dot = key.IndexOf('.');
                    if (dot < 0) throw new FormatException("unknown view property " + key);
                    var type = FindType(key.Substring(0, dot));
                    var component = go.GetComponent(type) ?? go.AddComponent(type);
                    var field = type.GetField(key.Substring(dot + 1));
                    var property = type.GetProperty(key.Substring(dot + 1));
                    var memberType = field?.FieldType ?? property.PropertyType;
                    Action<object> set = v => { if (field != null) field.SetValue(component, v); else property.SetValue(component, v); };
                    if (typeof(Object).IsAssignableFrom(memberType))
                        references.Add(byName =>
                        {
                            var target = byName[value];
                            set(memberType == typeof(GameObject) ? target : (object)target.GetComponent(memberType));
                        });
                    else set(Convert(value, memberType));
                    break;
            }
        }

        static Type FindType(string name)
        {
            if (types.TryGetValue(name, out var t)) return t;
            t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException) { return new Type[0]; } })
                .FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x))
                ?? throw new FormatException("unknown component type " + name);
            return types[name] = t;
        }

        static object Convert(string s, Type t)
        {
            var inv = CultureInfo.InvariantCulture;
            if (t == typeof(string)) return s;
            if (t == typeof(int)) return int.Parse(s, inv);
            if (t == typeof(float)) return float.Parse(s, inv);
            if (t == typeof(bool)) return bool.Parse(s);
            if (t.IsEnum) return Enum.Parse(t, s);
            if (t == typeof(Color))
            {
                var hex = s.TrimStart('#');
                float C(int i) => i < hex.Length ? System.Convert.ToInt32(hex.Substring(i, 2), 16) / 255f : 1f;
                return new Color(C(0), C(2), C(4), C(6));
            }
            if (t == typeof(Vector3) || t == typeof(Vector2))
            {
                var p = s.Split(',').Select(x => float.Parse(x, inv)).ToArray();
                var v = new Vector3(p[0], p[1], p.Length > 2 ? p[2] : 0);
                return t == typeof(Vector2) ? (object)(Vector2)v : v;
            }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                var element = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var items = s.Split(';').Select(x => Convert(x, element)).ToList();
                if (t.IsArray)
                {
                    var array = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                    return array;
                }
                var list = (IList)Activator.CreateInstance(t);
                foreach (var item in items) list.Add(item);
                return list;
            }
            var obj = Activator.CreateInstance(t);
            var parts = s.Split('|');
            var fields = t.GetFields(BindingFlags.Instance | BindingFlags.Public);
            for (int i = 0; i < parts.Length && i < fields.Length; i++) fields[i].SetValue(obj, Convert(parts[i], fields[i].FieldType));
            return obj;
        }
    }
}
