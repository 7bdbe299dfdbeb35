using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program afresh at a scene and types a player's commands into it.</summary>
static class Drive
{
    /// <summary>prefs: key=value pairs, space-separated, stored before the start.</summary>
    public static void Start(string scene, string prefs = "")
    {
        PlayerPrefs.DeleteAll();
        foreach (var pair in prefs.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            PlayerPrefs.SetString(pair.Split('=')[0], pair.Split('=')[1]);
        MainMenuNew.isFirstStart = true;
        Scenes.Register();
        Assert.True(Player.Launch(scene));
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands) Program.Run(command);
    }

    public static bool Shown(string name) { return GameObject.Find(name) != null; }

    public static bool Enabled(string canvas)
    {
        return Player.Objects.Select(o => o.GetComponent<Canvas>()).First(c => c != null && c.name == canvas).enabled;
    }

    public static int Said(string start) { return Player.Log.Count(line => line.StartsWith(start)); }

    public static bool Drawn(string start) { return Player.Draws.Any(draw => draw.StartsWith(start)); }
}
