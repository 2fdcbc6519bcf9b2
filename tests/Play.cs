using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the example's scenes through the engine stand-in's input and frame loop, and reads what
/// the player would see and hear.
/// </summary>
static class Play
{
    /// <summary>A new run of the player: nothing live, and only the given preferences saved.</summary>
    public static void Begin(string scene, IDictionary<string, object> prefs = null)
    {
        Scenes.Register();
        Engine.Reset();
        foreach (var entry in prefs ?? new Dictionary<string, object>()) PlayerPrefs.entries[entry.Key] = entry.Value;
        Engine.Load(scene);
        Engine.Frame();
    }

    /// <summary>The game as the player reaches it: from the menu, whose sound manager lives on into it.</summary>
    public static void Game()
    {
        Begin("Menu");
        Engine.Load("Game");
        Engine.Frame();
    }

    /// <summary>Starts the player again, keeping what it saved.</summary>
    public static void Restart(string scene) { Begin(scene, new Dictionary<string, object>(PlayerPrefs.entries)); }

    public static void Frames(int count) { Engine.Frames(count); }
    public static void Click(string text) { Input.Click(text); Engine.Frame(); }
    public static void Key(string name) { Input.Press(name); Engine.Frame(); }

    public static bool Shows(string text) { return Engine.Drawn.Any(line => line.Contains(text)); }
    public static int Played(string clip) { return Engine.Log.Count(l => l == "sound: " + clip || l.StartsWith("sound: " + clip + " (")); }
    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
    public static List<GameObject> Named(string name) { return Engine.Objects.Where(o => o.name == name).ToList(); }
}
