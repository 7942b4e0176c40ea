// The start: does the engine's part for the game. It registers the scenes in build order, loads
// play, and runs frames as the typed commands on standard input ask (one a line).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Outfit7.Sdk.NativeInterface;
using Outfit7.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Scenes are registered before Start, and one frame runs before input is read. The loop ends
    /// on a quit request, end of input, or a line that trims to "quit".
    /// </summary>
    public static void Main()
    {
        Register();
        Engine.Start();
        Engine.Frame();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Execute(line, Console.Out);
        }
    }

    public static void Register()
    {
        // Each name is paired with the builder that creates that scene's objects.
        Engine.AddScene("play", PlayScene.Build);
        Engine.AddScene("SelectCharaterScene", OtherScenes.SelectCharaterScene);
        Engine.AddScene("Reward", OtherScenes.Reward);
        Engine.AddScene("HighscoresAndLeaderboards", OtherScenes.HighscoresAndLeaderboards);
        Engine.AddScene("Shop", OtherScenes.Shop);
        Engine.AddScene("menu", OtherScenes.Menu);
        Engine.AddScene("JurnalAchievements", OtherScenes.JurnalAchievements);
    }

    // One command; what show prints goes to output. A newly loaded scene's Start calls run first.
    public static void Execute(string line, TextWriter output)
    {
        // This runs before parsing, so even a blank or unknown line runs pending Start calls.
        Engine.StartPending();
        // The line splits into at most two parts. For example, "key Space" gives command "key" and
        // rest "Space". A blank line gives no words, so FirstOrDefault returns null and nothing
        // happens.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "tap":
                // The touch lands at mid-width, 500 pixels up.
                Input.Touch(new Vector2(Screen.width / 2, 500f));
                Engine.Frame();
                break;
            // If the key name or the seconds do not parse, the when clause fails and the line
            // falls to default as an unknown command.
            case "key" when Enum.TryParse(rest, out KeyCode key):
                Input.Press(key);
                Engine.Frame();
                break;
            // The invariant culture makes "0.5" parse the same on every locale.
            case "wait" when float.TryParse(rest, CultureInfo.InvariantCulture, out float seconds):
                Engine.Run(seconds);
                break;
            case "click":
                Click(rest);
                Engine.Frame();
                break;
            case "press":
                Press(rest);
                Engine.Frame();
                break;
            case "scroll":
                // Two numbers are expected, x then y, applied to the first ScrollRect found.
                string[] xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                ScrollRect scroll = UnityEngine.Object.FindObjectOfType<ScrollRect>();
                if (scroll != null)
                {
                    scroll.normalizedPosition = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
                }
                Engine.Frame();
                break;
            case "debug":
                if (!DebugMenu.Press(rest))
                {
                    Console.Error.WriteLine("no debug button " + rest);
                }
                Engine.Frame();
                break;
            // Only these four exact phrases match. This case, like away, back and show, runs no
            // frame.
            case "settings" when rest is "music on" or "music off" or "sfx on" or "sfx off":
                ApplicationInterface sdk = mainScript.O7VesselInterface.Application;
                if (rest.StartsWith("music"))
                {
                    sdk.MusicEnabled = rest.EndsWith("on");
                }
                else
                {
                    sdk.SfxEnabled = rest.EndsWith("on");
                }
                break;
            case "away":
                Engine.Focus(false);
                break;
            case "back":
                Engine.Focus(true);
                break;
            case "show":
                Show(output);
                break;
            default:
                Console.Error.WriteLine("unknown command: " + line);
                break;
        }
    }

    // click Component.method [argument]: the public method on the first active component of that type.
    private static void Click(string rest)
    {
        // For example, "click ShopScript.Buy 100" looks up a Component type named ShopScript in
        // all loaded assemblies, takes the first match and calls its public Buy with "100".
        string[] parts = rest.Split(' ', 2);
        string[] target = parts[0].Split('.');
        Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
            .FirstOrDefault(t => t.Name == target[0] && typeof(Component).IsAssignableFrom(t));
        UnityEngine.Object component = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
        MethodInfo method = type?.GetMethod(target[1], BindingFlags.Public | BindingFlags.Instance);
        if (component == null || method == null)
        {
            Console.Error.WriteLine("no active " + parts[0]);
            return;
        }
        try
        {
            method.Invoke(component, method.GetParameters()
                .Select(p => parts.Length < 2 && p.HasDefaultValue ? p.DefaultValue : Convert.ChangeType(parts[1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
        }
        catch (Exception ex)
        {
            // Invoke wraps the method's own exception, so the inner one is logged when present.
            Debug.LogError(parts[0] + ": " + (ex.InnerException ?? ex));
        }
    }

    // press LABEL: taps the first active button whose object's name, or a text on it or under it, is LABEL.
    private static void Press(string label)
    {
        // The first match wins. The text test also covers a Text on the button's own object.
        Button button = UnityEngine.Object.FindObjectsOfType<Button>()
            .FirstOrDefault(b => b.name == label || b.gameObject.GetComponentsInChildren<Text>().Any(t => t.text == label));
        if (button == null)
        {
            Console.Error.WriteLine("no active button " + label);
        }
        else if (!button.interactable)
        {
            Console.Error.WriteLine("button " + label + " is not interactable");
        }
        else
        {
            button.onClick.Invoke();
        }
    }

    private static void Show(TextWriter output)
    {
        // Prints the scene name, the game state when a mainScript exists, then each non-empty
        // Text. Line breaks become " | ", and trailing separators are trimmed, so "A\nB\n" prints
        // as "A | B".
        output.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        mainScript main = UnityEngine.Object.FindObjectOfType<mainScript>();
        if (main != null)
        {
            output.WriteLine("state: " + main.gameState);
        }
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.text != string.Empty))
        {
            output.WriteLine(text.name + ": " + text.text.Replace("\n", " | ").TrimEnd(' ', '|'));
        }
    }
}
