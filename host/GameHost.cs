// The host: it plays the engine's part for the game in src/. It loads scenes through the scene
// builders, runs frames on the engine stand-in's clock, delivers typed input as the engine's event
// system would, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Runs the game from its first scene and carries out the typed commands.
    /// </summary>
    public class GameHost
    {
        private const float FrameTime = 0.02f;

        private readonly TextWriter output;

        public GameHost(TextWriter output)
        {
            this.output = output;
        }

        /// <summary>Starts the game afresh with the first scene, Splash.</summary>
        public void Start()
        {
            Engine.Reset();
            Engine.SceneLoader = name => Scenes.Load(name, output);
            UnityEngine.SceneManagement.SceneManager.LoadScene(SceneName.Splash.ToString());
            Engine.Frame(FrameTime);
            Engine.Frame(FrameTime);
        }

        /// <summary>Runs one typed command; false once the game has quit.</summary>
        public bool Execute(string line)
        {
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            // Object names may hold spaces (e.g. "Spell Container 0"), so a path is the rest of
            // the line, and a drag's two paths are told apart by which split names two objects.
            var rest = string.Join(" ", words.Skip(1));
            // As in the engine, new objects have started before the input of a frame reaches them.
            if (words[0] != "show") Engine.StartNew();
            try
            {
                switch (words[0])
                {
                    case "show":
                        break;
                    case "click":
                        Click(Find(rest));
                        break;
                    case "drag":
                        var split = Enumerable.Range(2, Math.Max(0, words.Length - 2))
                            .Select(i => (string.Join(" ", words.Skip(1).Take(i - 1)), string.Join(" ", words.Skip(i))))
                            .FirstOrDefault(p => TryFind(p.Item1) != null && TryFind(p.Item2) != null);
                        if (split.Item1 == null) throw new HostException("no active objects at " + rest);
                        Drag(Find(split.Item1), Find(split.Item2));
                        break;
                    case "slide":
                        var slider = Find(words[1]).GetComponent<Slider>();
                        var value = float.Parse(words[2], CultureInfo.InvariantCulture);
                        Engine.Call(() => slider.value = value);
                        break;
                    case "key":
                        Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                        break;
                    case "pan":
                        Input.MoveMouse(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0, true);
                        break;
                    case "scroll":
                        Input.MoveMouse(0, 0, float.Parse(words[1], CultureInfo.InvariantCulture), false);
                        break;
                    case "wait":
                        Engine.Advance(float.Parse(words[1], CultureInfo.InvariantCulture));
                        break;
                    case "console":
                        output.WriteLine(Opencoding.CommandHandlerSystem.CommandHandlers.Run(string.Join(" ", words.Skip(1))));
                        break;
                    case "quit":
                        Application.Quit();
                        break;
                    default:
                        output.WriteLine("unknown command: " + words[0]);
                        return true;
                }
            }
            catch (HostException e)
            {
                output.WriteLine(e.Message);
                return true;
            }
            if (words[0] != "show" && !Application.QuitRequested)
            {
                Engine.Frame(FrameTime);
                Engine.Frame(FrameTime);
            }
            if (Application.QuitRequested) return false;
            output.Write(Show());
            return true;
        }

        /// <summary>Every active object that shows something, by its path (a zero-scale object shows nothing).</summary>
        public static string Show()
        {
            var text = new StringBuilder();
            text.AppendLine("== " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + " ==");
            foreach (var (path, go) in Walk())
            {
                var shown = Describe(go);
                if (shown != null) text.AppendLine(path + " " + shown);
            }
            return text.ToString();
        }

        private static string Describe(GameObject go)
        {
            var parts = new List<string>();
            foreach (var label in go.GetComponents<Text>().Where(t => t.enabled && t.text.Length > 0))
                parts.Add("\"" + label.text.Replace("\n", "\\n") + "\"");
            var button = go.GetComponent<Button>();
            if (button != null) parts.Add(button.interactable ? "[button]" : "[button, disabled]");
            var slider = go.GetComponent<Slider>();
            if (slider != null) parts.Add("[slider " + slider.value.ToString("0.##", CultureInfo.InvariantCulture) + "]");
            var camera = go.GetComponent<Camera>();
            if (camera != null) parts.Add(string.Format(CultureInfo.InvariantCulture, "[camera {0:0.##}, {1:0.##}, size {2:0.##}]",
                camera.transform.position.x, camera.transform.position.y, camera.orthographicSize));
            var toggle = go.GetComponent<Toggle>();
            if (toggle != null) parts.Add(toggle.isOn ? "[toggle on]" : "[toggle off]");
            var animator = go.GetComponent<Animator>();
            if (animator != null && animator.BoolsOn.Any()) parts.Add("[" + string.Join(", ", animator.BoolsOn) + "]");
            if (go.GetComponents<MonoBehaviour>().Any(c => c.GetType().GetMethod("OnMouseUpAsButton",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public) != null))
                parts.Add("[clickable]");
            if (go.GetComponents<IDropHandler>().Any()) parts.Add("[drop]");
            return parts.Count == 0 ? null : string.Join(" ", parts);
        }

        /// <summary>Active objects with their paths; a repeated name among siblings gets #2, #3...</summary>
        private static IEnumerable<(string, GameObject)> Walk()
        {
            return Walk(Engine.Roots.Where(r => r.activeSelf).Select(r => r.transform).ToList(), "");
        }

        private static IEnumerable<(string, GameObject)> Walk(List<Transform> siblings, string prefix)
        {
            var seen = new Dictionary<string, int>();
            foreach (var t in siblings)
            {
                var name = t.gameObject.name;
                seen[name] = seen.TryGetValue(name, out var n) ? n + 1 : 1;
                if (!t.gameObject.activeSelf || t.localScale == Vector3.zero) continue;
                var path = prefix + name + (seen[name] > 1 ? "#" + seen[name] : "");
                yield return (path, t.gameObject);
                var children = new List<Transform>();
                for (int i = 0; i < t.childCount; i++) children.Add(t.GetChild(i));
                foreach (var item in Walk(children, path + "/")) yield return item;
            }
        }

        private static GameObject Find(string path)
            => TryFind(path) ?? throw new HostException("no active object at " + path);

        private static GameObject TryFind(string path)
        {
            foreach (var (p, go) in Walk())
                if (p == path) return go;
            return null;
        }

        private static void Click(GameObject target)
        {
            // As the engine's event system: a handler that throws is logged and the rest still follow.
            var data = new PointerEventData();
            foreach (var handler in target.GetComponents<IPointerDownHandler>()) Engine.Call(() => handler.OnPointerDown(data));
            foreach (var handler in target.GetComponents<IPointerUpHandler>()) Engine.Call(() => handler.OnPointerUp(data));
            foreach (var handler in target.GetComponents<IPointerClickHandler>()) Engine.Call(() => handler.OnPointerClick(data));
            var button = target.GetComponent<Button>();
            if (button != null && button.interactable) Engine.Call(() => button.onClick.Invoke());
            target.SendMessage("OnMouseUpAsButton");
        }

        private static void Drag(GameObject source, GameObject target)
        {
            // As the engine's event system: pressed on the source, moved to the target, released
            // (pointer up, then drop on the target, then end of the drag), to enabled handlers; one
            // that throws is logged and the rest still follow.
            var data = new PointerEventData { pressPosition = source.transform.position, position = target.transform.position };
            foreach (var handler in Handlers<IPointerDownHandler>(source)) Engine.Call(() => handler.OnPointerDown(data));
            foreach (var handler in Handlers<IBeginDragHandler>(source)) Engine.Call(() => handler.OnBeginDrag(data));
            foreach (var handler in Handlers<IDragHandler>(source)) Engine.Call(() => handler.OnDrag(data));
            foreach (var handler in Handlers<IPointerUpHandler>(source)) Engine.Call(() => handler.OnPointerUp(data));
            foreach (var handler in Handlers<IDropHandler>(target)) Engine.Call(() => handler.OnDrop(data));
            foreach (var handler in Handlers<IEndDragHandler>(source)) Engine.Call(() => handler.OnEndDrag(data));
        }

        private static IEnumerable<T> Handlers<T>(GameObject target)
        {
            return target.GetComponents<T>().Where(h => !(h is Behaviour b) || b.enabled).ToList();
        }
    }

    /// <summary>A typed command that cannot be carried out; the host says so and goes on.</summary>
    public class HostException : Exception
    {
        public HostException(string message) : base(message) { }
    }
}
