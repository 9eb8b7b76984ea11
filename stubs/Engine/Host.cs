// Stand-in for the Unity player and a person at the screen: reads the host's commands (one a
// line), turns them into pointer, key and GUI input for the scripts, runs the frames, and prints
// what the screen shows. Tests drive the same calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        const float DragThreshold = 10;
        static GameObject pressed;
        static Vector3 pressPosition;

        /// <summary>The active object with this name, or whose path ends with these names (a/b/c); the topmost when
        /// several, or the Nth in screen order for PATH#N.</summary>
        public static GameObject Find(string path)
        {
            var parts = path.Split('#');
            var names = parts[0].Split('/');
            var found = World.ActiveObjects().Where(g =>
            {
                var t = g.transform;
                for (int i = names.Length - 1; i >= 0; i--, t = t.parent)
                    if (t is null || t.gameObject.name != names[i]) return false;
                return true;
            }).ToList();
            return parts.Length > 1 ? found.ElementAtOrDefault(int.Parse(parts[1]) - 1) : found.LastOrDefault();
        }

        static List<T> Handlers<T>(GameObject target)
        {
            for (var t = target.transform; t != null; t = t.parent)
            {
                // Handlers are picked without checking Behaviour.enabled, whereas Unity's event
                // system skips behaviours that are not active and enabled.
                var found = t.gameObject.components.Where(c => !c.destroyed).OfType<T>().ToList();
                if (found.Count > 0) return found;
            }
            return new List<T>();
        }

        static PointerEventData Pointer() => new PointerEventData { position = Input.mousePosition, pressPosition = pressPosition };

        public static void Press(GameObject target)
        {
            Input.mousePosition = pressPosition = target.transform.position;
            pressed = target;
            foreach (var h in Handlers<IPointerDownHandler>(target)) Safe(() => h.OnPointerDown(Pointer()));
            World.Frame();
        }

        public static void Move(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y);
            World.Frame();
        }

        public static void Release()
        {
            var target = pressed;
            pressed = null;
            if (target == null) { World.Frame(); return; }
            foreach (var h in Handlers<IPointerUpHandler>(target)) Safe(() => h.OnPointerUp(Pointer()));
            if (Vector2.Distance(pressPosition, Input.mousePosition) < DragThreshold)
                foreach (var h in Handlers<IPointerClickHandler>(target)) Safe(() => h.OnPointerClick(Pointer()));
            World.Frame();
        }

        public static void Click(GameObject target)
        {
            Press(target);
            Release();
        }

        public static void Gui(string label)
        {
            GUI.pendingClick = label;
            World.Frame();
        }

        public static void Key(string command, KeyCode key)
        {
            if (command != "keyup") Input.KeyDown(key);
            if (command == "key") World.Frame();
            if (command != "keydown") Input.KeyUp(key);
            World.Frame();
        }

        static void Safe(Action action)
        {
            try { action(); } catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>The active objects of the scene, indented, with world positions and texts.</summary>
        public static string Screen()
        {
            var sb = new System.Text.StringBuilder();
            void Print(GameObject g, int depth)
            {
                var p = g.transform.position;
                sb.Append(new string(' ', depth * 2)).Append(g.name).Append(FormattableString.Invariant($" ({p.x:0},{p.y:0})"));
                var text = g.GetComponent<Text>();
                if (text != null && text.text.Length > 0) sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
                sb.AppendLine();
                foreach (var c in g.transform.children.ToList()) if (c.gameObject.activeSelf) Print(c.gameObject, depth + 1);
            }
            foreach (var r in World.roots.ToList()) if (r.activeSelf && r.transform.childCount > 0) Print(r, 0);
            return sb.ToString();
        }

        /// <summary>Runs one command line; false for quit.</summary>
        public static bool Execute(string line, TextWriter output)
        {
            var a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (a.Length == 0 || a[0].StartsWith("#")) return true;
            var inv = CultureInfo.InvariantCulture;
            GameObject Target() => Find(a[1]) ?? throw new ArgumentException("no active object " + a[1]);
            try
            {
                switch (a[0])
                {
                    case "quit": return false;
                    case "screen": output.Write(Screen()); break;
                    case "click": Click(Target()); break;
                    case "press": Press(Target()); break;
                    case "move": Move(float.Parse(a[1], inv), float.Parse(a[2], inv)); break;
                    case "release": Release(); break;
                    case "wait": World.Wait(float.Parse(a[1], inv)); break;
                    case "gui": Gui(string.Join(" ", a.Skip(1))); break;
                    case "select": Target().GetComponent<Dropdown>().value = int.Parse(a[2], inv); World.Frame(); break;
                    case "key": case "keydown": case "keyup": Key(a[0], Enum.Parse<KeyCode>(a[1], true)); break;
                    default: output.WriteLine("unknown command: " + a[0]); break;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException)
            {
                output.WriteLine("error: " + e.Message);
            }
            return true;
        }

        /// <summary>The player loop: one frame to start, then a command a line until quit or the end of input.</summary>
        public static void Run(TextReader input, TextWriter output, Action start)
        {
            Application.logMessageReceived += (condition, stack, type) =>
                output.WriteLine(type == LogType.Log ? condition : $"[{type}] {condition}" + (stack.Length > 0 ? "\n" + stack : ""));
            Safe(start);
            World.Frame();
            string line;
            while ((line = input.ReadLine()) != null && Execute(line, output)) { }
        }
    }
}
