// Unity's part of the game, written as code: the five scenes of the build list with the objects,
// tags, names and Inspector values that the scripts use, and the uGUI buttons bound to the scripts'
// public methods as the Inspector binds them.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Clearing first lets Register run again without duplicates; the order of adding is the
        // build index (MainMenu 0, Game 1, SelectionMenu 2, LevelsMenu 3, Intro 4) that LoadLevel
        // with a number uses.
        Player.Scenes.Clear();
        Player.Scenes.Add(("MainMenu", MainMenu));
        Player.Scenes.Add(("Game", Game));
        Player.Scenes.Add(("SelectionMenu", SelectionMenu));
        Player.Scenes.Add(("LevelsMenu", LevelsMenu));
        Player.Scenes.Add(("Intro", Intro));
    }

    static void MainMenu()
    {
        Add<MainMenuNew>(Obj("MainMenu"));
    }

    static void Game()
    {
        // Fields set after Add are in place before Awake: while a scene builds, Player is not
        // live, so Awake waits until the whole builder has returned.
        var manager = Add<GameManager>(Obj("GameManager"));
        manager.GameOver = Canvas("GameOver");
        // Restart and MainMenu exist on two canvases under one name; Press takes the first that
        // takes taps, so only the one on the enabled canvas answers.
        Button("Restart", manager.GameOver, manager.OnRestartClick);
        Button("MainMenu", manager.GameOver, manager.OnMainMenuClick);
        manager.PauseMenu = Canvas("PauseMenu");
        Button("Resume", manager.PauseMenu, manager.OnResumeClick);
        Button("Restart", manager.PauseMenu, manager.OnRestartClick);
        Button("MainMenu", manager.PauseMenu, manager.OnMainMenuClick);
        manager.LevelComplete = Canvas("LevelComplete");
        Button("Next", manager.LevelComplete, manager.OnNextClick);
        Button("MainMenu", manager.LevelComplete, manager.OnMainMenuClick);
        manager.Levels = new GameObject[5];
        manager.Spawner = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            manager.Levels[i] = Obj("Level" + (i + 1));
            // Spawn points sit 200 apart along x: Spawn3 is at (400, 0, 0).
            manager.Spawner[i] = At("Spawn" + (i + 1), 200 * i, 0, 0);
        }
        manager.target = Body("Truck_Trailer", "Truck");
        // Both trucks carry the Truck tag; kipplader is put at z 10 while Truck_Trailer stays at
        // the origin.
        Body("kipplader", "Truck").transform.position = new Vector3(0, 0, 10);
        Button("Pause", Canvas("RCCCanvas"), manager.OnPauseClick);
        for (int i = 1; i <= 3; i++)
            Add<CargoObjectCollisionCheck>(Body("Cargo" + i, "CargoObjects")).gameOver = manager.GameOver;
        var finish = Add<LevelNextTrigger>(Body("Finish"));
        finish.LevelComplete = manager.LevelComplete;
        finish.target = manager.target;
    }

    static void SelectionMenu()
    {
        var menu = Add<MenuManager>(Obj("MenuManager"));
        menu.MainMenu = Canvas("MainMenu");
        Button("Play", menu.MainMenu, menu.OnPlayClick);
        Button("Share", menu.MainMenu, menu.OnShareClick);
        menu.SounOn = Button("SoundOn", menu.MainMenu, menu.SoundOn);
        menu.soundOff = Button("SoundOff", menu.MainMenu, menu.SoundOff);
        // SoundOff starts inactive, so of the pair only SoundOn is shown at first.
        menu.soundOff.gameObject.SetActive(false);
        Button("Quit", menu.MainMenu, menu.OnQuitClick);
        Button("More", menu.MainMenu, menu.OnMoreClick);
        Button("CarRacing", menu.MainMenu, menu.CarRacingClick);
        menu.Quit = Canvas("Quit");
        // The disabled QuitAdCall gets Awake but no Start or Update until something enables it.
        Add<QuitAdCall>(menu.Quit.gameObject).enabled = false;
        Button("Yes", menu.Quit, menu.OnYesClick);
        Button("No", menu.Quit, menu.OnNoClick);
        menu.LevelSelection = Canvas("LevelSelection");
        var levels = Add<LevelManager>(menu.LevelSelection.gameObject);
        // Level1 is not in levelButtons; slots 0 to 3 hold Level2 to Level5, so slot i is level i
        // + 2.
        Button("Level1", menu.LevelSelection, () => levels.checkLevel(1));
        levels.levelButtons = new Button[4];
        levels.lockImage = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            // A copy per pass: the lambdas would otherwise all share i and, after the loop, call
            // checkLevel(6).
            int level = i + 2;
            levels.levelButtons[i] = Button("Level" + level, menu.LevelSelection, () => levels.checkLevel(level));
            // Locks and Loading are children of LevelSelection, so they are active only while it
            // is.
            levels.lockImage[i] = Add<Image>(Obj("Lock" + level, levels.gameObject));
        }
        levels.loading = Obj("Loading", levels.gameObject);
        menu.garage = Obj("garage");
        var picker = Add<SelectionMenu>(menu.garage);
        // These trucks share names with the Game scene's, but each load builds new objects.
        picker.Arr = new[] { Obj("Truck_Trailer", menu.garage), Obj("kipplader", menu.garage) };
        picker.LevelSelection = menu.LevelSelection;
    }

    static void LevelsMenu()
    {
        var map = Obj("LevelsMenu");
        Add<LevelsMenuScript>(map).gui_Texture = Add<GUITexture>(map);
    }

    static void Intro()
    {
        var helicopter = Obj("Helicopter");
        helicopter.transform.position = new Vector3(0, 50, -300);
        var anim = Add<HelicopterAnim>(helicopter);
        anim.Pos1 = At("Pos1", 0, 50, 0);
        anim.Pos2 = At("Pos2", 300, 60, 0);
        anim.Pos3 = At("Pos3", 300, 60, 300);
        anim.Pos4 = At("Pos4", 0, 80, 900);
        anim.MainRotor = Obj("MainRotor", helicopter).transform;
        anim.TailRotor = Obj("TailRotor", helicopter).transform;
        anim.RightWeapon = Obj("RightWeapon", helicopter).transform;
        anim.LeftWeapon = Obj("LeftWeapon", helicopter).transform;
        anim.RocketPrefabR = Obj("RocketR");
        anim.RocketPrefabL = Obj("RocketL");
        // Inactive rockets are skipped by Find and FindGameObjectsWithTag, and their behaviours
        // get no calls.
        anim.RocketPrefabR.SetActive(false);
        anim.RocketPrefabL.SetActive(false);
    }

    static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged")
    {
        // The GameObject constructor adds the object to Player.Objects, so it belongs to the scene
        // being built.
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        return o;
    }

    static GameObject At(string name, float x, float y, float z)
    {
        var o = Obj(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static GameObject Body(string name, string tag = "Untagged")
    {
        var o = Obj(name, null, tag);
        // The Collider is what Program's hit and enter commands require of a body.
        o.AddComponent<Collider>();
        return o;
    }

    static Canvas Canvas(string name) { return Add<Canvas>(Obj(name)); }

    static Button Button(string name, Canvas canvas, Action onClick)
    {
        // Parenting to the canvas object lets CanvasOf find the canvas, so the button hides with
        // it.
        var button = Add<Button>(Obj(name, canvas.gameObject));
        button.onClick = onClick;
        return button;
    }

    /// <summary>Art that the Inspector would set is a blank texture named after its field.</summary>
    static T Add<T>(GameObject o) where T : Component, new()
    {
        var component = o.AddComponent<T>();
        foreach (var field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(GUIStyle)) ((GUIStyle)field.GetValue(component)).normal.background = new Texture2D { name = field.Name };
            if (field.FieldType == typeof(Texture2D)) field.SetValue(component, new Texture2D { name = field.Name });
        }
        return component;
    }
}
