/*
 * Turns one typed line into one step of play: the first word picks a command, the rest becomes a
 * name or up to two numbers, and the command either sets the static Input fields or acts on the
 * scene directly. Each recognised command, a blank line included, then runs one engine frame and
 * clears the input, so a tap, drag, pinch or mouse move lasts exactly that frame. Click, Show and
 * Visible treat an object as off the screen when it or an ancestor sits at y -500 or below, or has
 * a CanvasGroup faded to zero.
 */
using System;
using System.Globalization;
using System.Linq;
using Assets.SimpleLocalization;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The player's typed commands. Each is followed by a frame of 0.1 s.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Seconds per engine step. Every command ends with one such frame, and wait converts its
    /// seconds into a count of them.
    /// </summary>
    public const float FrameLength = 0.1f;

    public static void Run(string line)
    {
        // Splits at the first space only, so "click Back from Bavaria" keeps the whole label as
        // the argument.
        var words = line.Trim().Split(' ', 2);
        var arg = words.Length > 1 ? words[1].Trim() : "";
        // Numbers use the invariant culture, so 1.5 needs a dot. A word that does not parse
        // becomes 0, and two zeros are appended so numbers[0] and numbers[1] exist even with no
        // arguments: "drag 5" gives 5, 0, 0.
        var numbers = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries)
            .Select(n => float.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0).Concat(new float[2]).ToArray();
        switch (words[0])
        {
            case "tap": Tap(arg); break;
            case "click": Click(arg); break;
            case "wait":
                // Runs one frame fewer than S / 0.1 because the common frame after the switch adds
                // the last one: wait 1 gives 9 + 1 = 10 frames, and wait 0.1 adds none here.
                for (int i = (int)Math.Round(numbers[0] / FrameLength); i > 1; i--) Engine.Frame(FrameLength);
                break;
            case "drag":
                Input.mouseButton = true;
                // One touch held at a fixed point that moved by DX, DY during this frame.
                Input.touches = new[] { new Touch { position = new Vector2(400, 300), deltaPosition = new Vector2(numbers[0], numbers[1]) } };
                break;
            case "pinch":
                // Two fingers that move apart by D (closer for a negative D).
                Input.mouseButton = true;
                // With D = 100 the fingers end at 250 and 550 after moving 50 outwards each, so
                // their gap grows from 200 to 300.
                Input.touches = new[]
                {
                    new Touch { position = new Vector2(300 - numbers[0] / 2, 300), deltaPosition = new Vector2(-numbers[0] / 2, 0) },
                    new Touch { position = new Vector2(500 + numbers[0] / 2, 300), deltaPosition = new Vector2(numbers[0] / 2, 0) },
                };
                break;
            case "mouse":
                Input.axes["Mouse X"] = numbers[0];
                Input.axes["Mouse Y"] = numbers[1];
                break;
            case "lang": LocalizationManager.Language = arg; break;
            case "show": Show(); break;
            // Any argument other than yes counts as no.
            case "decide": Scenes.Decide(arg == "yes"); break;
            case "": break;
            // An unknown word prints the help and returns before the frame, so no time passes and
            // no input is cleared.
            default: Console.WriteLine("Commands: tap NAME, click NAME, wait S, drag DX DY, pinch D, mouse DX DY, lang NAME, show, decide yes|no, quit"); return;
        }
        Engine.Frame(FrameLength);
        // Clears the one-frame input, including the press that Tap set, so the next command does
        // not replay it.
        Input.mouseButtonDown = Input.mouseButton = false;
        Input.touches = new Touch[0];
        Input.axes.Clear();
    }

    static void Tap(string name)
    {
        var target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("Nothing named " + name + " is on the screen");
            return;
        }
        // Falls back to the camera tagged Player, the tag the prototype scene gives its only
        // camera.
        var camera = Camera.main ?? GameObject.FindWithTag("Player").GetComponent<Camera>();
        Input.mousePosition = camera.WorldToScreenPoint(target.transform.position);
        // A press at the target's screen point, read by the frame that Run runs next.
        Input.mouseButtonDown = true;
    }

    /// <summary>Presses the button on the screen named NAME, or else the one whose label reads NAME.</summary>
    static void Click(string name)
    {
        var buttons = Object.FindObjectsOfType<Button>().Where(b => Visible(b.transform)).ToArray();
        // An object name wins over a label text, so a label shared by several buttons, such as
        // Close, can still be reached by typing the button's name.
        var button = buttons.FirstOrDefault(b => b.name == name) ?? buttons.FirstOrDefault(b => b.GetComponentInChildren<Text>()?.text == name);
        if (button == null) Console.WriteLine("No button " + name + " is on the screen");
        else if (!button.interactable) Console.WriteLine(name + " is not interactable");
        else
        {
            // As the engine's event system does, an exception is printed and the game goes on.
            try { button.onClick.Invoke(); }
            catch (Exception e)
            {
                // The failure is counted in Engine.errors before it is logged.
                Engine.errors++;
                Debug.LogError(e);
            }
        }
    }

    /// <summary>What a player sees: texts that are not hidden, sliders, resources and what can be tapped.</summary>
    static void Show()
    {
        // Only Text passes through Visible; TextMesh labels, sliders and players print wherever
        // they are.
        foreach (var text in Object.FindObjectsOfType<Text>().Where(t => Visible(t.transform)))
            Console.WriteLine(text.name + ": " + text.text.Replace("\n", " | "));
        foreach (var text in Object.FindObjectsOfType<TextMesh>())
            Console.WriteLine(text.name + ": " + text.text.Replace("\n", " | "));
        foreach (var slider in Object.FindObjectsOfType<Slider>())
            Console.WriteLine(slider.name + ": " + slider.value.ToString("F1"));
        foreach (var player in Object.FindObjectsOfType<PL_controller>())
            Console.WriteLine("money: " + player.money.ToString("F1") + ", information: " + player.information.ToString("F1"));
        // Each collider name appears once; these are the names that tap accepts for world objects.
        Console.WriteLine("taps: " + string.Join(", ", Object.FindObjectsOfType<Collider>().Select(c => c.name).Distinct()));
    }

    /// <summary>Hidden: under a popup moved off the screen, or under a panel faded out.</summary>
    static bool Visible(Transform t) =>
        t == null || t.position.y > -500 && (t.GetComponent<CanvasGroup>()?.alpha ?? 1) > 0 && Visible(t.parent);
}
