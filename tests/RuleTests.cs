/*
 * Checks the guards that the scene tests rely on: locked levels and padlocks, the coin price,
 * which hits and finish entries count, prefs that match nothing, odd Sound values, Escape toggling
 * and one ad per pause. Each test begins from wiped prefs through Drive.Start.
 */
using UnityEngine;
using Xunit;
using static Drive;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void LockedLevelButtonsAndPadlocksDoNothing()
    {
        Start("SelectionMenu");
        // Six seconds is longer than the 1.1 plus four that an open level needs to reach Game, and
        // Level stays unset, reading 0.
        Do("press Play", "click 680 390", "press Level3", "wait 6");
        Assert.Equal("SelectionMenu", Player.Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("Level"));
        Start("LevelsMenu");
        // 350,270 falls inside the padlock drawn at 330,250 60x60, yet nothing loads.
        Do("click 300 230", "click 350 270", "wait 1");
        Assert.Equal("LevelsMenu", Player.Scene);
    }

    [Fact]
    public void UnlockWithTooFewCoinsChangesNothing()
    {
        // 59 coins is one short of the 60 that an unlock costs.
        Start("SelectionMenu", "TOTALCOINS=59");
        Do("press Play", "click 740 240", "click 700 90");
        Assert.Equal(1, PlayerPrefs.GetInt("HighestCar"));
        Assert.Equal(59, PlayerPrefs.GetInt("TOTALCOINS"));
    }

    [Fact]
    public void CargoHittingTheTruckOrWithTwoPiecesLeftEndsNothing()
    {
        Start("Game", "PlayerCar=Truck_Trailer Level=1");
        Do("hit Cargo1 Truck_Trailer");
        Assert.False(Enabled("GameOver"));
        // With Cargo3 inactive, only two pieces remain, and a cargo-on-cargo hit no longer ends
        // the run.
        GameObject.Find("Cargo3").SetActive(false);
        Do("hit Cargo1 Cargo2");
        Assert.False(Enabled("GameOver"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void OnlyTheTruckCompletesTheLevel()
    {
        Start("Game", "PlayerCar=Truck_Trailer Level=1");
        Do("enter Cargo1 Finish");
        Assert.False(Enabled("LevelComplete"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PlayerCarAndLevelThatMatchNothingShowBothTrucksAndNoLevel()
    {
        // When no truck or level matches, nothing is hidden or placed, so Truck_Trailer stays at
        // the origin.
        Start("Game", "PlayerCar=bus Level=9");
        Assert.True(Shown("Truck_Trailer") && Shown("kipplader"));
        for (int level = 1; level <= 5; level++) Assert.False(Shown("Level" + level));
        Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("Truck_Trailer").transform.position);
    }

    [Fact]
    public void SoundNeitherOnNorOffTurnsOnAtFirstRunAndElseHidesTheSoundButton()
    {
        Start("MainMenu", "Sound=loud");
        Assert.Equal("On", PlayerPrefs.GetString("Sound"));
        PlayerPrefs.SetString("Sound", "loud");
        // Relaunching through Player.Launch alone keeps the saved loud value, and the menu then
        // draws neither sound button.
        Player.Launch("MainMenu");
        Assert.False(Drawn("button SoundOn") || Drawn("button SoundOff"));
        Assert.True(Drawn("button MainMenu/Start-off"));
    }

    [Fact]
    public void EscapeOpensTheQuitDialogAndASecondEscapeClosesIt()
    {
        Start("MainMenu");
        Do("key Escape");
        Assert.True(Drawn("button Quittaxture") && !Drawn("button MainMenu/Start-off"));
        Do("key Escape");
        Assert.True(!Drawn("button Quittaxture") && Drawn("button MainMenu/Start-off"));
    }

    [Fact]
    public void OneVideoAdPerPauseAndAgainAfterAResume()
    {
        // A second Pause while paused logs no new video. Resume allows the next one.
        Start("Game");
        Do("press Pause", "press Pause");
        Assert.Equal(1, Said("[unityads] video shown"));
        Do("press Resume", "press Pause");
        Assert.Equal(2, Said("[unityads] video shown"));
    }
}
