using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Loads a scene and runs typed commands (frames, clicks, keys, touches) from standard input, one a
/// line, as the engine and its devices would.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Load(args.Length > 0 ? args[0] : "Menu");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Splitting drops repeated spaces, so "key   Space" gives two words.
            try { Run(line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)); }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                // A missing word raises IndexOutOfRangeException, and an unknown enum name raises
                // ArgumentException; both are reported and the loop goes on. Any other exception
                // ends the program.
                Console.WriteLine("bad command: " + line + " (" + e.Message + ")");
            }
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse alike on every machine locale.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static void Run(string[] w)
    {
        // Blank lines and lines starting with # are skipped, so command scripts can carry
        // comments.
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        switch (w[0])
        {
            case "frames":
                for (int i = int.Parse(w[1]); i > 0 && !Engine.QuitRequested; i--) Engine.Frame();
                break;
            // The words after click are joined again, so "click New Game" clicks the label "New
            // Game".
            case "click": Input.Click(string.Join(" ", w.Skip(1))); break;
            case "key": Input.Press(w[1]); break;
            case "hold": Input.Hold(w[1]); break;
            case "release": Input.Release(w[1]); break;
            case "axis": Input.SetAxis(w[1], Number(w[2])); break;
            case "touch": Input.SetTouch(int.Parse(w[1]), Number(w[2]), Number(w[3]), (TouchPhase)Enum.Parse(typeof(TouchPhase), w[4])); break;
            case "platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), w[1]); break;
            case "load": Engine.Load(w[1]); break;
            case "send":
                GameObject target = GameObject.Find(w[1]);
                if (target == null) Console.WriteLine("no object " + w[1]);
                else if (w.Length > 3) target.SendMessage(w[2], Number(w[3]));
                else target.SendMessage(w[2]);
                break;
            case "screen": Engine.Drawn.ForEach(Console.WriteLine); break;
            case "objects":
                foreach (GameObject o in Engine.Objects)
                    Console.WriteLine(o.name + " [" + o.tag + "] " + o.transform.position + (o.activeSelf ? string.Empty : " inactive"));
                break;
            case "prefs":
                foreach (var entry in PlayerPrefs.entries) Console.WriteLine(entry.Key + " = " + entry.Value);
                break;
            default: Console.WriteLine("unknown command: " + w[0]); break;
        }
    }
}
