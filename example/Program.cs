// The start: a console stand-in for Unity's player window. It builds the scene named on the command
// line (default Intro), then reads one command a line and passes the player's input in.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Register has to come before Launch, which looks the name up in Player.Scenes; with that
        // list empty no scene is found.
        Scenes.Register();
        string scene = args.Length > 0 ? args[0] : "Intro";
        if (!Player.Launch(scene))
        {
            Console.WriteLine("no scene " + scene);
            return;
        }
        string line;
        // Reading stops at end of input, or once a command leads the game to set Player.Quit, as
        // Application.Quit does.
        while (!Player.Quit && (line = Console.ReadLine()) != null)
        {
            // A missing word or a number that does not parse throws; the message is printed and
            // the next line is still read.
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
        // As Unity does when the app closes.
        PlayerPrefs.Save();
    }

    /// <summary>Runs one command: click X Y, press NAME, key NAME, hit A B, enter A B, wait SECONDS, screen.</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "click":
                // Coordinates are pixels from the top left; Tap runs the tap frame and one more,
                // and is true only when an OnGUI button took the tap.
                if (!Player.Tap(float.Parse(words[1]), float.Parse(words[2]))) Console.WriteLine("nothing to tap at " + words[1] + " " + words[2]);
                break;
            case "press":
                if (!Player.Press(words[1])) Console.WriteLine("no button " + words[1] + " on the screen");
                break;
            case "key":
                // Only names of the stub's KeyCode enum parse; Key holds the key for one frame and
                // releases it in the next.
                if (Enum.TryParse(words[1], out KeyCode key)) Player.Key(key);
                else Console.WriteLine("no key " + words[1]);
                break;
            case "hit":
            case "enter":
                var a = Body(words[1]);
                var b = Body(words[2]);
                if (a == null || b == null) break;
                if (words[0] == "hit")
                {
                    // A hit goes both ways, each side getting a Collision that names the other
                    // object.
                    a.SendMessage("OnCollisionEnter", new Collision { gameObject = b });
                    b.SendMessage("OnCollisionEnter", new Collision { gameObject = a });
                }
                else
                {
                    // Triggers pass the other side's Collider instead, and b hears first, the
                    // reverse of the hit order.
                    b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>());
                    a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
                }
                // One frame runs so that what the scripts did shows before the next command.
                Player.Frame();
                break;
            case "wait":
                // Seconds become frames at 30 a second: "wait 2" runs round(2 × 30) = 60 frames,
                // fewer if the game quits.
                for (int i = (int)MathF.Round(float.Parse(words[1]) / Player.FrameTime); i > 0 && !Player.Quit; i--) Player.Frame();
                break;
            case "screen":
                Show();
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    static GameObject Body(string name)
    {
        var o = GameObject.Find(name);
        if (o?.GetComponent<Collider>() != null) return o;
        Console.WriteLine("no body " + name + " on the screen");
        return null;
    }

    static void Show()
    {
        Console.WriteLine("scene " + Player.Scene + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume);
        // One line per active object with an enabled Canvas; a button belongs to the nearest
        // canvas up its parent chain.
        foreach (var canvas in Player.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Canvas>()).Where(c => c != null && c.enabled))
        {
            var buttons = Player.Objects.Where(o => o.GetComponent<Button>() != null && Player.CanvasOf(o) == canvas)
                .Select(o => o.name + (Player.Takes(o.GetComponent<Button>()) ? "" : " (off)"));
            Console.WriteLine("canvas " + canvas.name + ": " + string.Join(", ", buttons));
        }
        foreach (var draw in Player.Draws) Console.WriteLine("gui " + draw);
        Console.WriteLine("objects: " + string.Join(", ", Player.Objects.Where(o => o.activeInHierarchy).Select(o => o.name)));
    }
}
