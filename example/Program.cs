// The host's part: starts at the build index given on the command line (default 0), then steps
// frames and feeds input from commands on standard input, one a line, until the input ends.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Main reads commands until ReadLine returns null at the end of input. Register has to come
    /// first, because Load looks the build index up in SceneManager.scenes, and an index that is
    /// not registered only prints a message.
    /// </summary>
    public static void Main(string[] args)
    {
        // Commands such as "wait 0.5" and the printed vectors then use a dot for decimals on any
        // machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
        for (string line; (line = Console.ReadLine()) != null;) Run(line);
    }

    /// <summary>
    /// Words are split on single spaces with empty ones dropped, so a blank line has no first word
    /// and does nothing. Commands that step frames themselves (wait, hold, touch) or not at all
    /// (show) return early. The rest fall through to one Engine.Step, so the handlers' effects,
    /// such as a pending scene load, take place.
    /// </summary>
    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try {
            switch (w.FirstOrDefault()) {
                case null:
                    return;
                case "wait":
                    Wait(float.Parse(w[1]));
                    return;
                case "hold":
                    // The button's flag stays down for the whole wait: "hold left 1" keeps it
                    // pressed through 50 frames, then releases it without a further step.
                    var button = Find(w[1] == "left" ? "LeftButton" : w[1] == "right" ? "RightButton" : throw new ArgumentException("hold left or right"));
                    float seconds = float.Parse(w[2]);
                    foreach (var h in button.components.OfType<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData());
                    Wait(seconds);
                    foreach (var h in button.components.OfType<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData());
                    return;
                case "click":
                    var target = Find(w[1]);
                    // A Button runs its wired handler, and any IPointerClickHandler on the object
                    // is also called. An object with neither does nothing but still costs one
                    // step.
                    target.GetComponent<Button>()?.onClick();
                    foreach (var h in target.components.OfType<IPointerClickHandler>()) h.OnPointerClick(new PointerEventData());
                    break;
                case "toggle":
                    var toggle = Find(w[1] == "music" ? "MusicToggle" : w[1] == "sound" ? "SoundToggle" : throw new ArgumentException("toggle music or sound")).GetComponent<Toggle>();
                    toggle.isOn = !toggle.isOn;
                    break;
                case "view":
                    // This only checks that the shop scene is up; without an active Shop it throws
                    // and the line is rejected.
                    Find("Shop");
                    if (!Scenes.characters.Contains(w[1])) throw new ArgumentException("no character " + w[1]);
                    for (int i = 0; i < Scenes.characters.Length; i++) {
                        var character = Engine.objects.First(o => o.tag == Scenes.characters[i]).transform;
                        // The chosen character goes to x 0, inside the Shop's trigger, and each
                        // other one goes to 10 times its index plus one, so none is left at 0. For
                        // "view YBot" that gives Spike 10, VanGuard 20, YBot 0, XBot 40 and XFace
                        // 50.
                        character.position = new Vector3(Scenes.characters[i] == w[1] ? 0 : 10 * (i + 1), 1, 0);
                    }
                    break;
                case "slide":
                    var color = Find(w[1]).GetComponent<ChangeColor>();
                    Action<float> set = w[2] == "red" ? color.SetRed : w[2] == "green" ? color.SetGreen : w[2] == "blue" ? color.SetBlue : throw new ArgumentException("slide red, green or blue");
                    set(float.Parse(w[3]));
                    break;
                case "touch":
                    // Words after "touch" are taken in pairs of x and phase, with the phase
                    // matched case-insensitively, and a trailing unpaired word is ignored. "touch
                    // 100 began 900 moved" gives two touches, both at y 0, which last exactly one
                    // frame.
                    for (int i = 1; i + 1 < w.Length; i += 2) {
                        Input.touches.Add(new Touch { position = new Vector2(float.Parse(w[i]), 0), phase = Enum.Parse<TouchPhase>(w[i + 1], true) });
                    }
                    Engine.Step();
                    Input.touches.Clear();
                    return;
                case "show":
                    Show();
                    return;
                default:
                    throw new ArgumentException("unknown command " + w[0]);
            }
            Engine.Step();
        } catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
            // A bad or missing argument, an unknown name or an unknown phase ends up here: one
            // line is printed and the next command is read.
            Console.WriteLine("cannot do '" + line + "': " + e.Message);
        }
    }

    static void Wait(float seconds)
    {
        // The frame count is seconds over the fixed 0.02 step, rounded to even at halves. "wait 1"
        // steps 50 frames, while "wait 0.01" gives 0.5, which rounds to 0 frames.
        for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Engine.Step();
    }

    /// <summary>
    /// Only an active object counts, so a button on a hidden panel cannot be clicked.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no " + name + " on screen");

    // What the screen shows: the UI, the labels, then what is in view (ahead of the runner, if any).
    static void Show()
    {
        foreach (var o in Engine.objects.Where(o => o.name == "Canvas" && o.activeInHierarchy)) ShowUI(o.transform, "");
        foreach (var label in GUI.labels) Console.WriteLine("label: " + label);
        // With no active Player this is null, and comparisons with a null float? are false, so no
        // object is skipped by distance below.
        var runnerZ = Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.GetComponent<Player>() != null)?.transform.position.z;
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy).OrderBy(o => o.transform.position.z)) {
            var renderer = o.GetComponent<Renderer>();
            var light = o.GetComponent<Light>();
            var animator = o.GetComponent<Animator>();
            float z = o.transform.position.z;
            // An object is listed only if it has an enabled renderer, a light or an animator, and
            // it lies from 5 behind to 70 ahead of the runner along z.
            if (renderer?.enabled != true && light == null && animator == null || z < runnerZ - 5 || z > runnerZ + 70) continue;
            string line = o.name + (o.tag == "Untagged" ? "" : " " + o.tag) + " " + o.transform.position;
            if (renderer != null) line += " " + renderer.sharedMaterial.name + " " + renderer.sharedMaterial.color;
            if (light != null) line += " light " + light.color;
            if (animator != null) line += " " + animator;
            Vector3 scale = o.transform.localScale;
            if (scale.x != 1 || scale.y != 1 || scale.z != 1) line += " scale " + scale;
            // TrimEnd drops the trailing space left when an animator has no true bools.
            Console.WriteLine(line.TrimEnd());
        }
    }

    /// <summary>
    /// The walk is depth first, with two more spaces per level. Only children active by their own
    /// flag are entered, which is enough because the walk starts at an active canvas. A text shows
    /// its content and a toggle shows on or off.
    /// </summary>
    static void ShowUI(Transform parent, string indent)
    {
        foreach (var child in parent.children.Where(c => c.gameObject.activeSelf)) {
            var text = child.GetComponent<TextMeshProUGUI>();
            var toggle = child.GetComponent<Toggle>();
            Console.WriteLine(indent + child.gameObject.name + (text != null ? ": " + text.text : toggle != null ? (toggle.isOn ? ": on" : ": off") : ""));
            ShowUI(child, indent + "  ");
        }
    }
}
