/*
 * Each test launches a scene through Drive and plays it as commands, then checks the results: the
 * scene name, saved prefs, active objects, enabled canvases, time scale, volume, log lines and
 * draws. Drive wipes prefs and reseeds them, so a fresh Start discards what earlier steps left.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Drive;

/// <summary>One test for each job, driven as a player drives it.</summary>
public class JobTests
{
    [Fact]
    public void IntroFliesTheWaypointsFiresShowsTheTitleThenLoadsMainMenu()
    {
        Start("Intro");
        // After 2.5 seconds the helicopter sits at Pos4 with both rockets active. Seven seconds
        // more, 9.5 in all, reaches MainMenu.
        Do("wait 2.5");
        Assert.Equal(GameObject.Find("Pos4").transform.position, GameObject.Find("Helicopter").transform.position);
        Assert.True(Shown("RocketR") && Shown("RocketL"));
        Assert.Contains("label \"Gunship AirStrike\" at 360,216 80x48", Player.Draws);
        Do("wait 7");
        Assert.Equal("MainMenu", Player.Scene);
    }

    [Fact]
    public void MainMenuWritesFirstRunPrefsAndAnswersItsButtons()
    {
        Start("MainMenu", "TurnControl=accelometer");
        // Start sets the first-start flag, so the seeded TurnControl is replaced by steering, and
        // Sound, unset here, becomes On.
        Assert.Equal("steering", PlayerPrefs.GetString("TurnControl"));
        Assert.Equal("On", PlayerPrefs.GetString("Sound"));
        Do("click 740 20");
        Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
        Assert.Equal(0, AudioListener.volume);
        // The second click on 740,20 turns sound back on, and the two lower clicks each log once:
        // one share and one link.
        Do("click 740 20", "click 300 390", "click 100 390");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, Said("[share] Wood Cargo Transporter"));
        Assert.Equal(1, Said("[url] https://play.google.com/store/apps/developer?id=Sample+Studio"));
        Do("click 660 20", "click 500 250", "click 60 380");
        Assert.Equal("accelometer", PlayerPrefs.GetString("TurnControl"));
        Do("key Escape", "click 500 380");
        Assert.Equal(1, Said("[url] https://play.google.com/store/apps/details?id=com.example.cargo.forklift"));
        Do("key Escape", "click 300 380");
        Assert.True(Player.Quit);
        // Prefs are wiped again, and a seeded Off survives the first run, unlike an unset Sound,
        // so volume starts at zero.
        Start("MainMenu", "Sound=Off");
        Assert.Equal(0, AudioListener.volume);
        Do("click 200 300");
        Assert.Equal("SelectionMenu", Player.Scene);
    }

    [Fact]
    public void MenuSharesTogglesSoundAsksToQuitWithOneVideoAndOpensTheGarage()
    {
        Start("SelectionMenu");
        Do("press Share", "press SoundOn");
        Assert.Equal(0, AudioListener.volume);
        Do("press SoundOff", "press More", "press CarRacing");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, Said("[share] Hill Truck Cargo Drive"));
        Assert.Equal(2, Said("[url]"));
        Do("key Escape");
        Assert.True(Enabled("Quit") && !Enabled("MainMenu"));
        Do("press No");
        Assert.True(!Enabled("Quit") && Enabled("MainMenu"));
        Do("press Play");
        Assert.True(Shown("garage") && !Enabled("MainMenu"));
        // Over the whole run, quit dialog included, exactly one video is logged.
        Do("key Escape", "press Yes");
        Assert.True(Player.Quit);
        Assert.Equal(1, Said("[unityads] video shown"));
    }

    [Fact]
    public void TruckPickerTurnsUnlocksAndSavesTheChosenTruck()
    {
        Start("SelectionMenu", "TOTALCOINS=100");
        // 740,240 steps the picker to kipplader and hides Truck_Trailer.
        Do("press Play", "click 740 240");
        Assert.True(Shown("kipplader") && !Shown("Truck_Trailer"));
        Do("click 700 90");
        Assert.Equal(2, PlayerPrefs.GetInt("HighestCar"));
        // Unlocking costs 60 coins: 100 - 60 = 40, and HighestCar goes from 1 to 2.
        Assert.Equal(40, PlayerPrefs.GetInt("TOTALCOINS"));
        // Stepping back with 50,240 and forward again lands on kipplader before 680,390 saves it
        // and swaps the garage for the level list.
        Do("click 50 240", "click 740 240", "click 680 390");
        Assert.Equal("kipplader", PlayerPrefs.GetString("PlayerCar"));
        Assert.True(Enabled("LevelSelection") && !Shown("garage"));
        Start("SelectionMenu");
        Do("press Play", "click 70 400");
        Assert.Equal("MainMenu", Player.Scene);
    }

    [Fact]
    public void LevelSelectionOpensUnlockedLevelsSavesTheChoiceAndLoadsTheGame()
    {
        Start("SelectionMenu", "Unlock1=1");
        // Unlock1=1 opens level 2, so the keys run one behind the levels they open. The choice is
        // saved and Loading shows within 1.1 seconds, and four more seconds reach Game.
        Do("press Play", "click 680 390", "press Level2", "wait 1.1");
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.True(Shown("Loading") && !Locked(2) && Locked(3));
        Do("wait 4");
        Assert.Equal("Game", Player.Scene);
        Assert.True(Shown("Level2"));
    }

    static bool Locked(int level)
    {
        // A level counts as locked only when its padlock image is on and its button is off, so a
        // half-updated level fails either check.
        return GameObject.Find("Lock" + level).GetComponent<Image>().enabled && !GameObject.Find("Level" + level).GetComponent<Button>().enabled;
    }

    [Fact]
    public void LevelsMapDrawsPadlocksLoadsLevelOneAndGoesBack()
    {
        Start("LevelsMenu");
        Assert.Equal(1, PlayerPrefs.GetInt("LockedLevel1"));
        Assert.Contains("button LevelsMenu/level1 at 50,180 140x100", Player.Draws);
        Assert.Contains("button LevelsMenu/locked at 330,250 60x60", Player.Draws);
        // 100,230 lies inside the level one button drawn at 50,180 with size 140x100.
        Do("click 100 230");
        Assert.Equal("Game", Player.Scene);
        Start("LevelsMenu");
        Do("click 50 30");
        Assert.Equal("SelectionMenu", Player.Scene);
        Start("LevelsMenu");
        Do("key Escape");
        Assert.Equal("SelectionMenu", Player.Scene);
    }

    [Fact]
    public void GamePlacesTheChosenTruckAndPausesResumesRestartsAndLeaves()
    {
        // Level=2 puts kipplader at Spawn2 and leaves only Level2 and that truck active.
        Start("Game", "PlayerCar=kipplader Level=2");
        Assert.True(!Shown("Truck_Trailer") && Shown("Level2") && !Shown("Level1"));
        Assert.Equal(GameObject.Find("Spawn2").transform.position, GameObject.Find("kipplader").transform.position);
        Do("press Pause");
        // Pausing freezes time, mutes audio and shows one video ad.
        Assert.True(Time.timeScale == 0 && AudioListener.volume == 0 && Enabled("PauseMenu"));
        Assert.Equal(1, Said("[unityads] video shown"));
        Do("press Resume");
        Assert.True(Time.timeScale == 1 && AudioListener.volume == 1 && !Enabled("PauseMenu"));
        Do("press Pause", "press Restart");
        Assert.True(Time.timeScale == 1 && AudioListener.volume == 1 && !Enabled("PauseMenu"));
        Do("press Pause", "press MainMenu");
        Assert.Equal("MainMenu", Player.Scene);
        // Leaving through the pause menu unfreezes time, so MainMenu does not start paused.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CargoHittingCargoEndsTheRun()
    {
        Start("Game", "PlayerCar=Truck_Trailer Level=1");
        // Two cargo pieces touching end the run: GameOver shows, time freezes, audio mutes and one
        // interstitial is logged.
        Do("hit Cargo1 Cargo2");
        Assert.True(Enabled("GameOver") && Time.timeScale == 0 && AudioListener.volume == 0);
        Assert.Equal(1, Said("[admob] interstitial shown"));
    }

    [Fact]
    public void TruckAtTheFinishCompletesTheLevelAndNextUnlocksTheNextOne()
    {
        Start("Game", "PlayerCar=Truck_Trailer Level=1");
        // The truck reaching Finish hides it and its controls canvas and freezes time. Next then
        // saves Unlock1=1, swaps Level1 for Level2 and resumes time.
        Do("enter Truck_Trailer Finish");
        Assert.True(Enabled("LevelComplete") && !Shown("Truck_Trailer") && !Shown("RCCCanvas") && Time.timeScale == 0);
        Do("press Next");
        Assert.Equal(1, PlayerPrefs.GetInt("Unlock1"));
        Assert.True(Shown("Level2") && !Shown("Level1") && Time.timeScale == 1);
    }
}
