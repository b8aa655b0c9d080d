// The example host: it does the engine's part for the game's scripts. It builds the scenes in
// code (Scenes), starts at "splash" or at the scene named as its one argument, runs the frame loop
// and reads typed commands from standard input, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
    /// <summary>Walking pace, in metres a second.</summary>
    public const float WalkSpeed = 1.5f;

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "splash");
        // The loop ends when standard input runs out (ReadLine gives null) or when a script sets
        // Engine.Quitting. Each line runs to completion, including every frame it steps, before
        // the next line is read.
        string line;
        while (!Engine.Quitting && (line = Console.ReadLine()) != null) Execute(line);
    }

    public static void Start(string scene)
    {
        // Setting the invariant culture makes numbers that are formatted or parsed through the
        // current culture use a dot, wherever the host runs.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Reset must come first so the scene is built into an empty object list with a fresh
        // clock, input and saved data.
        Engine.Reset();
        Scenes.Register();
        Engine.LoadNow(scene);
    }

    public static void Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // Each word after the command becomes a float, or NaN if it does not parse, so numeric is
        // true only when every argument is a number. For "walk 1 0 x" the numbers are [1, 0, NaN],
        // numeric is false, and the line falls through to the unknown-command message.
        var numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : float.NaN).ToArray();
        bool numeric = !numbers.Any(float.IsNaN);
        switch (words[0])
        {
            case "wait" when numbers.Length == 1 && numeric:
                // Seconds become whole frames of Engine.FrameTime: "wait 1" steps 50 frames and
                // "wait 0.5" steps 25. A zero or negative time steps nothing.
                for (int i = (int)Math.Round(numbers[0] / Engine.FrameTime); i > 0 && !Engine.Quitting; i--) Engine.Step();
                break;
            case "key" when words.Length == 1:
                // The press is only stored here; Engine.Step turns it into anyKeyDown during the
                // next frame, so a wait must follow before scripts see it.
                Engine.PressKey();
                break;
            case "send" when words.Length >= 3:
                var receiver = Find(words[1]);
                // Words from the fourth on are joined with single spaces and typed by Value. "send
                // Door Open true" passes the bool true, and with only three words the argument is
                // null.
                if (receiver != null) receiver.SendMessage(words[2], words.Length > 3 ? Value(string.Join(" ", words.Skip(3))) : null);
                break;
            case "look" when words.Length == 2:
                Look(words[1]);
                break;
            case "walk" when numbers.Length == 3 && numeric:
                Walk(new Vector3(numbers[0], numbers[1], numbers[2]));
                break;
            case "touch" when numbers.Length == 2 && numeric:
                // EasyTouch.Tap casts its ray from Camera.main, so it cannot run without one.
                if (Camera.main == null) Console.WriteLine("There is no camera in this scene");
                else EasyTouch.Tap(numbers[0], numbers[1]);
                break;
            case "pad":
                // Unplugged, a controller is still listed, with an empty name.
                Engine.Joysticks = words.Length > 1 ? new[] { string.Join(" ", words.Skip(1)) } : Engine.Joysticks.Select(_ => "").ToArray();
                break;
            case "show" when words.Length == 1:
                Show();
                break;
            default:
                Console.WriteLine("Unknown command or wrong arguments: " + line.Trim());
                break;
        }
    }

    static object Value(string text)
    {
        // Bool is tried before float, so "true" stays a bool and "1" becomes 1f; anything else is
        // passed on as the raw text.
        if (bool.TryParse(text, out var b)) return b;
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) return f;
        return text;
    }

    static GameObject Find(string name)
    {
        var go = GameObject.Find(name);
        if (go == null) Console.WriteLine("No active object named " + name);
        return go;
    }

    /// <summary>The player, or one of its parts, while its Controller is active.</summary>
    static Transform Player(string part)
    {
        // Gives null after printing why when there is no Player or its Controller child is
        // inactive. A part name that matches no child also gives null, but without a message.
        var player = GameObject.Find("Player");
        if (player == null) Console.WriteLine("There is no player in this scene");
        else if (!player.transform.Find("Controller").gameObject.activeSelf) Console.WriteLine("The player cannot move");
        else return part == null ? player.transform : player.transform.Find(part);
        return null;
    }

    static void Look(string name)
    {
        var target = Find(name);
        // The player's Camera is only looked up when the target was found, so at most one failure
        // message prints.
        var eye = target == null ? null : Player("Camera");
        // Only the Camera child turns, to face along the vector from the eye to the target; the
        // player's body keeps its rotation.
        if (eye != null) eye.rotation = Quaternion.LookRotation(target.transform.position - eye.position);
    }

    static void Walk(Vector3 to)
    {
        var player = Player(null);
        if (player == null) return;
        var controller = player.GetComponent<CharacterController>();
        var input = player.Find("Controller").gameObject;
        // Walking stops when within 1 mm of the goal, when the game quits, when the
        // CharacterController is destroyed, or when the Controller child is deactivated, for
        // example by a script taking control.
        while (!Engine.Quitting && controller && input.activeSelf && Vector3.Distance(to, player.position) > 0.001f)
        {
            var from = player.position;
            var way = to - from;
            // Each frame moves WalkSpeed × FrameTime = 0.03 m, or the rest of the way if that is
            // shorter. A goal 0.1 m away takes steps of 0.03, 0.03, 0.03 and 0.01, so four frames.
            controller.Move(way * (Math.Min(WalkSpeed * Engine.FrameTime, way.magnitude) / way.magnitude));
            // If Move left the position exactly unchanged, a collider stopped it. The loop returns
            // without stepping, since it would never get closer.
            if (Vector3.Distance(from, player.position) == 0)
            {
                Console.WriteLine("The way is blocked");
                return;
            }
            Engine.Step();
        }
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        // Only objects active in the hierarchy are listed, each with whichever text, light,
        // renderer colour and audio volume it carries.
        foreach (var go in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var line = "  " + go.name + " " + go.transform.position;
            var text = go.GetComponent<TextMesh>();
            if (text != null) line += string.Format(" text \"{0}\" alpha {1:F2}", text.text, text.color.a);
            var light = go.GetComponent<Light>();
            if (light != null) line += light.enabled ? string.Format(" light on {0:F2}", light.intensity) : " light off";
            var renderer = go.GetComponent<Renderer>();
            if (renderer != null) line += " colour " + renderer.material.color;
            var audio = go.GetComponent<AudioSource>();
            if (audio != null) line += string.Format(" volume {0:F2}", audio.volume);
            Console.WriteLine(line);
        }
        // Engine.Step clears Graphics.drawn after OnRenderObject, so this reports only what
        // end-of-frame coroutines drew in the last frame. The alpha shown is that of the last
        // texture drawn.
        Console.WriteLine(Graphics.drawn.Count > 0 ? string.Format("fade cover alpha {0:F2}", Graphics.drawn.Last().a) : "fade cover none");
    }
}
