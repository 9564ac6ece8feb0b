/*
 * Drives the game from text: Main feeds each console line to Do, which turns it into input, a
 * direct call on a scene script, or a report, and then moves the engine on by frames through
 * EngineHost. Game's constructor must run first, since it empties EngineHost, loads the prefs and
 * builds MainMenu before any command. The static helpers keep no state of their own; they find
 * scripts by type name among EngineHost.objects and reach Options' sliders and methods by
 * reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the Unity engine's part for the game's scripts. It builds the scenes (Scenes),
/// runs the frames on the stand-in engine in stubs/, and passes on the player's input, one
/// command a line.
/// </summary>
public class Game
{
    /// <summary>The Options method each slider is wired to.</summary>
    static readonly Dictionary<string, string> sliderEvents = new Dictionary<string, string>
    {
        { "sensitivitySlider", "ChangeMouseSensitivity" },
        { "fieldOfViewSlider", "ChangeFieldOfView" },
    };

    /// <summary>A fresh start of the program in MainMenu, with the prefs kept in the file at prefsPath.</summary>
    public Game(string prefsPath)
    {
        // Reset comes first, so the scene built next starts with no objects, coroutines or input
        // left over from an earlier Game in the same process.
        EngineHost.Reset(prefsPath);
        AudioManager.instance = null;
        SceneManager.sceneBuilder = Scenes.Build;
        SceneManager.activeScene = "MainMenu";
        Scenes.Build("MainMenu");
        // Awake already ran when Scenes activated the menu object; this frame gives its scripts
        // their Start and first Update.
        EngineHost.RunFrame();
    }

    public static void Main(string[] args)
    {
        Game game = new Game(args.Length > 0 ? args[0] : "playerprefs.txt");
        string line;
        while ((line = Console.ReadLine()) != null && game.Do(line)) { }
    }

    /// <summary>Carries out one command; false once the run ends.</summary>
    public bool Do(string line)
    {
        // Runs of spaces count as one separator, so a blank line gives no words and runs no frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        try
        {
            switch (words[0])
            {
                case "look": Look(words.Skip(1).ToArray()); break;
                // The press lasts one frame: the frame run after the switch reads it, and RunFrame
                // ends by calling Input.Clear.
                case "click": Input.PressButton("Fire1"); break;
                case "rclick": Input.PressButton("Fire2"); break;
                case "scroll": Input.SetAxis("Mouse ScrollWheel", Number(words[1])); break;
                case "key": Input.PressKey(words[1]); break;
                case "mouse": Input.SetAxis("Mouse X", Number(words[1])); Input.SetAxis("Mouse Y", Number(words[2])); break;
                // move, wait and show return early: the first two run their own frames, and show
                // runs none, so reading the state never moves time on.
                case "move": Move(Number(words[1]), Number(words[2]), Number(words[3])); return true;
                case "wait": EngineHost.RunSeconds(Number(words[1])); return true;
                case "call": Call(words[1]); break;
                case "slide": Slide(words[1], Number(words[2])); break;
                case "show": Show(words.Length > 1 ? words[1] : null); return true;
                case "quit": return false;
                default: EngineHost.output.WriteLine("unknown command: " + words[0]); return true;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            // FormatException comes from Number, IndexOutOfRangeException from too few words, and
            // ArgumentException from Script, Call and Slide; each is reported, and no frame runs.
            EngineHost.output.WriteLine("can't do: " + line + " (" + e.Message + ")");
            return true;
        }
        EngineHost.RunFrame();
        return !Application.quitRequested;
    }

    static float Number(string word)
    {
        // Invariant culture makes 0.5 parse the same under any machine locale; bad text throws
        // FormatException for Do to report.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>"look [distance] tag": the crosshair rests on an object with that tag; "look none": on nothing.</summary>
    static void Look(string[] words)
    {
        float distance = 1f;
        // look 2.5 coal pile gives distance 2.5 and tag "coal pile"; look coal keeps distance 1. A
        // bare look throws IndexOutOfRangeException on words[0].
        if (float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float given))
        {
            distance = given;
            words = words.Skip(1).ToArray();
        }
        string tag = string.Join(" ", words);
        Physics.target = null;
        if (tag == "none") return;
        GameObject looked = new GameObject(tag) { tag = tag };
        Physics.target = looked.AddComponent<Collider>();
        Physics.targetDistance = distance;
    }

    static void Move(float horizontal, float vertical, float seconds)
    {
        // The axes are set again before each frame because RunFrame clears input at its end; move
        // 0 1 0.5 holds Vertical at 1 for Math.Round(0.5 / 0.02) = 25 frames.
        EngineHost.RunSeconds(seconds, () =>
        {
            Input.SetAxis("Horizontal", horizontal);
            Input.SetAxis("Vertical", vertical);
        });
    }

    /// <summary>A UI button wired to Script.Method.</summary>
    static void Call(string target)
    {
        string[] parts = target.Split('.');
        Component script = Script(parts[0]);
        // GetMethod with no binding flags finds only public methods, and Type.EmptyTypes limits it
        // to those with no parameters.
        MethodInfo method = script.GetType().GetMethod(parts[1], Type.EmptyTypes) ?? throw new ArgumentException("no method " + target);
        method.Invoke(script, null);
    }

    static void Slide(string sliderName, float value)
    {
        if (!sliderEvents.TryGetValue(sliderName, out string changed)) throw new ArgumentException("no slider " + sliderName);
        Options options = (Options)Script("Options");
        Slider slider = (Slider)typeof(Options).GetField(sliderName).GetValue(options);
        // The value goes in before the paired method runs, so the method reads the new value.
        slider.value = value;
        typeof(Options).GetMethod(changed).Invoke(options, null);
    }

    static Component Script(string typeName)
    {
        // Matches by simple type name in EngineHost.objects order, inactive objects and
        // placeholders included; the first match wins.
        return EngineHost.objects.SelectMany(o => o.components).FirstOrDefault(c => c.GetType().Name == typeName)
            ?? throw new ArgumentException("no " + typeName + " in " + SceneManager.activeScene);
    }

    /// <summary>The scene and every text on screen, or one script's public fields.</summary>
    static void Show(string typeName)
    {
        if (typeName == null)
        {
            EngineHost.output.WriteLine("scene: " + SceneManager.activeScene);
            foreach (TMPro.TMP_Text text in EngineHost.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<TMPro.TMP_Text>())
                if (text.text != "") EngineHost.output.WriteLine("  " + text);
            // FindObjectOfType looks only at active objects, and only StoryMode adds a MouseLook,
            // so other scenes print no player line.
            MouseLook view = UnityEngine.Object.FindObjectOfType<MouseLook>();
            if (view != null)
                EngineHost.output.WriteLine("  player at " + view.playerBody.position + ", turned " + view.playerBody.localRotation + ", looking " + view.transform.localRotation);
            return;
        }
        Component script = Script(typeName);
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object value = field.GetValue(script);
            // Strings are IEnumerable but print whole; arrays and lists print their items joined
            // by commas; null prints as none.
            string shown = value is IEnumerable items && !(value is string) ? string.Join(", ", items.Cast<object>()) : value?.ToString() ?? "none";
            EngineHost.output.WriteLine("  " + field.Name + " = " + shown);
        }
    }
}
