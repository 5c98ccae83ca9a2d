/*
 * Drives the Garage scene through Play's commands and checks what it shows and saves: the restored
 * saved game, browsing cars, and buying them with coins, gold or a video reward. It also covers
 * the store and its swipe, missions and theme locks, popups, the tutorial, the camera and the
 * retry path. Each test calls Start first, which empties PlayerPrefs and StaticVariables and loads
 * the scene with the given "Key=Value" pairs saved. Do then plays clicks, drags, sent messages and
 * waits in order, and results are read back through Find, Text, At, PlayerPrefs, StaticVariables
 * and the printed output. The tests read a panel at x 0 as shown and at x 2 as put away.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

public class GarageTests
{
    /// <summary>
    /// Saves the garage tutorial as already seen; TutorialLeadsFromCarOneToTheStuntRun is the only
    /// test here that starts without it.
    /// </summary>
    const string Done = "GarageTutorialShown=true";
    /// <summary>
    /// Five underscore-ended flags with car 1 first, so only car 1 is owned. Car n is flag n-1:
    /// buying car 3 turns this into "1_0_1_0_0_", and StaticVariables.unlockedCars[3] is car 4.
    /// </summary>
    const string Car1 = "UnlockedCars=1_0_0_0_0_";

    /// <summary>
    /// Used on CarSelectionPlay to tell whether the shown car may be played.
    /// </summary>
    static bool Enabled(string name)
    {
        return Find(name).GetComponent<GUITexture>().enabled;
    }

    /// <summary>
    /// Gives null when the GUITexture has no image, so Assert.Null(Picture(...)) checks that no
    /// picture is set.
    /// </summary>
    static string Picture(string name)
    {
        Texture t = Find(name).GetComponent<GUITexture>().texture;
        return t == null ? null : t.name;
    }

    [Fact]
    public void OpeningRestoresTheSavedGame()
    {
        // Car 3 is owned and in use, so it is the car built and centred at x 0.5. Each theme's
        // stars show out of 15, and the total adds them: 4 + 2 = 6.
        Start("Garage", Done, "UnlockedCars=1_0_1_0_0_", "CurrentlyUsingCar=3", "TotalGold=7", "TotalMoney=900",
            "StuntLevelStars=4", "GetAwayStars=2");
        Do("wait 1");
        Assert.NotNull(Find("Car3"));
        Assert.True(Enabled("CarSelectionPlay"));
        Assert.Equal(0.5f, At("CAR3").x, 2);
        Assert.Equal("7", Text("totalGold"));
        Assert.Equal("900", Text("totalMoney"));
        Assert.Equal("4/15", Text("stunRunStars"));
        Assert.Equal("2/15", Text("getAwayStars"));
        Assert.Equal("6", Text("totalStars"));
    }

    [Fact]
    public void CarOneIsShownWithPlayDisabledWhileNotOwned()
    {
        // Car 3 is saved as in use, but no car list is saved; the scene shows car 1 instead, with
        // play off and car 1's detail picture.
        Start("Garage", Done, "CurrentlyUsingCar=3");
        Do("wait 1");
        Assert.NotNull(Find("Car1"));
        Assert.Null(Find("Car3"));
        Assert.False(Enabled("CarSelectionPlay"));
        Assert.Equal("carDetails1", Picture("carDetailMain"));
    }

    [Fact]
    public void BrowsingShowsEachCarAndIgnoresQuickPresses()
    {
        Start("Garage", Done, Car1);
        // The second CarFront comes 0.5 s after the first and is ignored: the power still reads
        // car 2's (215), not car 3's (225), and car 2's video unlock button is there.
        Do("wait 1", "click CarFront", "wait 0.5", "click CarFront");
        Assert.Equal("(215)", Text("carPowerVal"));
        Assert.NotNull(Find("Btn_5Videos"));
        Assert.Null(Picture("buyDetailMain"));
        Assert.False(Enabled("CarSelectionPlay"));
        // The 0.6 s wait makes 1.1 s since the last accepted press; after the CAR2 and CAR3 clicks
        // car 3 is shown, named Bolt, with its gold price picture and no video button.
        Do("wait 0.6", "click CAR2", "click CAR3", "wait 1");
        Assert.Equal("(225)", Text("carPowerVal"));
        Assert.Equal("Bolt", Text("carNameString"));
        Assert.Equal("buyGold3", Picture("goldDetailMain"));
        Assert.Null(Find("Btn_5Videos"));
        Assert.Equal(0.5f, At("CAR3").x, 2);
        // With 1.1 s between presses the way back to car 1 works; car 1 shows power (205) and play
        // is enabled because it is owned.
        Do("click CAR2", "wait 1.1", "click CAR1", "wait 1");
        Assert.Equal("(205)", Text("carPowerVal"));
        Assert.True(Enabled("CarSelectionPlay"));
    }

    [Fact]
    public void BuyingWithCoinsNeedsEnoughCoins()
    {
        Start("Garage", Done, Car1, "CurrentlyUsingCar=3", "TotalMoney=2500");
        // Car 3 costs 2000 coins here: 2500 - 2000 = 500, shown and saved, and its flag is set in
        // the third slot. The unlock is only reported in the printed output.
        Do("wait 1", "click BuyCash");
        Assert.Equal("500", Text("totalMoney"));
        Assert.Equal(500, PlayerPrefs.GetInt("TotalMoney", 0));
        Assert.Equal("1_0_1_0_0_", PlayerPrefs.GetString("UnlockedCars", ""));
        Assert.True(Enabled("CarSelectionPlay"));
        Assert.Contains("car 3's unlock would be reported", Printed);
        // Car 4 with 500 coins left is not bought: its flag, index 3, stays 0 and the coins stay
        // at 500.
        Do("click CarFront", "wait 1.1", "click BuyCash");
        Assert.Equal(0, StaticVariables.unlockedCars[3]);
        Assert.Equal(500, StaticVariables.totalGameScore);
        // Reloading the scene brings car 3 back with play enabled, read from the saved game.
        EngineHost.LoadScene("Garage");
        Do("wait 1");
        Assert.NotNull(Find("Car3"));
        Assert.True(Enabled("CarSelectionPlay"));
    }

    [Fact]
    public void BuyingWithGoldOrOpeningTheStore()
    {
        Start("Garage", Done, Car1, "CurrentlyUsingCar=4", "TotalGold=50");
        // Car 4 costs 40 gold: 50 - 40 = 10, and the fourth flag of the list is set.
        Do("wait 1", "click BuyGold");
        Assert.Equal(10, PlayerPrefs.GetInt("TotalGold", 0));
        Assert.Equal("1_0_0_1_0_", PlayerPrefs.GetString("UnlockedCars", ""));
        // Car 5 with only 10 gold left is not bought; instead the store's pack row moves in to x
        // 0.
        Do("click CarFront", "wait 1.1", "click BuyGold", "wait 0.5");
        Assert.Equal(0, StaticVariables.unlockedCars[4]);
        Assert.Equal(0, At("PackRow").x);
    }

    [Fact]
    public void GarageStoreTakesTheSwipeUntilClosed()
    {
        Start("Garage", Done, Car1);
        // While the garage store is open SwipeScript.canControl is on. A drag of -128 pixels, a
        // tenth of the 1280-pixel Screen.width, moves BUY 0 left by 0.1.
        Do("wait 1", "click GarageOutStore", "wait 0.5");
        Assert.True(SwipeScript.canControl);
        float x = At("BUY 0").x;
        Do("drag -128 0");
        Assert.Equal(x - 0.1f, At("BUY 0").x, 3);
        // Closing the store with BackFromOutSide turns the swipe off again and puts the pack row
        // back at x 2.
        Do("click BackFromOutSide", "wait 0.5");
        Assert.False(SwipeScript.canControl);
        Assert.Equal(2, At("PackRow").x);
    }

    [Fact]
    public void MissionsAreSteppedAndPlaySavesTheChoice()
    {
        // Car 2 is owned, and theme 1's mission stars are 0, 3, 2, 0, 0, so mission 2 reads 3/3.
        Start("Garage", Done, "UnlockedCars=1_1_0_0_0_", "UnlockedStarsTheme1=0_3_2_0_0_");
        Do("wait 1", "click CarFront", "wait 1.1", "click CarSelectionPlay", "wait 0.5", "click StuntRun", "wait 0.5");
        Assert.Equal("1", Text("missionNumber"));
        // Next, next, back steps missions 1 → 2 → 3 → 2.
        Do("click NextMission", "wait 0.4", "click NextMission", "wait 0.4", "click PrevMission", "wait 0.4");
        Assert.Equal("2", Text("missionNumber"));
        Assert.Equal("3/3", Text("missionStars"));
        // Play saves the level number and the viewed car 2 as the car in use, goes through Loading
        // and reaches GameScene1 within 3 more seconds; the next garage visit opens on car 2.
        Do("click MissionPlay", "wait 1");
        Assert.Equal(2, StaticVariables.selectedLevelNumber);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentlyUsingCar", 0));
        Assert.Equal("Loading", EngineHost.CurrentScene);
        Do("wait 3");
        Assert.Equal("GameScene1", EngineHost.CurrentScene);
        EngineHost.LoadScene("Garage");
        Do("wait 1");
        Assert.NotNull(Find("Car2"));
    }

    [Theory]
    [InlineData(9, "GetAway", "lockforGetAway", false)]
    [InlineData(10, "GetAway", "lockforGetAway", true)]
    [InlineData(20, "Destruction", "lockforDestuction", false)]
    [InlineData(21, "Destruction", "lockforDestuction", true)]
    public void ThemesOpenWithEnoughStars(int stars, string theme, string notice, bool opens)
    {
        // Only GetAwayStars is saved, so it is the whole star count here. GetAway opens at 10
        // stars but not at 9, and Destruction at 21 but not at 20. A closed theme leaves the
        // mission card at x 2 and shows its lock notice at x 0, which is put away again within 2
        // s.
        Start("Garage", Done, Car1, "GetAwayStars=" + stars);
        Do("wait 1", "click CarSelectionPlay", "wait 0.5", "click " + theme, "wait 0.5");
        Assert.Equal(opens ? 0 : 2, At("MissionCard").x);
        Assert.Equal(opens ? 2 : 0, At(notice).x);
        Do("wait 2");
        Assert.Equal(2, At(notice).x);
    }

    [Fact]
    public void BackUnwindsToTheMenu()
    {
        Start("Garage", Done, Car1);
        // The first MissionBack goes from the mission card to the theme choice and the second to
        // car selection. BackFromOutSide then leaves for the Menu within 4 s.
        Do("wait 1", "click CarSelectionPlay", "wait 0.5", "click StuntRun", "wait 0.5", "click MissionBack", "wait 0.5");
        Assert.Equal(0, At("StuntRunPiece").x);
        Assert.Equal(2, At("MissionCard").x);
        Do("click MissionBack", "wait 0.5");
        Assert.NotNull(Find("CarSelection"));
        Assert.Equal(2, At("StuntRunPiece").x);
        Do("click BackFromOutSide", "wait 4");
        Assert.Equal("Menu", EngineHost.CurrentScene);
    }

    [Fact]
    public void PopupsComeOnTheirVisitsAndHoldTheOtherButtons()
    {
        // On the first visit the unlock-cars popup stays away. After a reload, BackFromOutSide
        // shows it instead of leaving the scene.
        Start("Garage", Done, Car1);
        Do("wait 1");
        Assert.Equal(2, At("UnlockCarsPopup").x);
        EngineHost.LoadScene("Garage");
        Do("wait 1", "click BackFromOutSide", "wait 0.5");
        Assert.Equal(0, At("UnlockCarsPopup").x);
        Assert.Equal("Garage", EngineHost.CurrentScene);
        // The unlock-all offer is not paid, so no car is unlocked and the popup goes away.
        Do("click unlockAllCarsPopUp", "wait 0.5");
        Assert.Contains("unlockallcars was not paid", Printed);
        Assert.Equal("false", StaticVariables.unlockedAllCars);
        Assert.Equal(new[] { 1, 0, 0, 0, 0 }, StaticVariables.unlockedCars);
        Assert.Equal(2, At("UnlockCarsPopup").x);
        // The third CarSelectionPlay press brings up the unlock-levels popup, and ClosePopUp hides
        // it and clears garagePopupShowing.
        Do("click CarSelectionPlay", "wait 0.5", "click MissionBack", "wait 0.5", "click CarSelectionPlay", "wait 0.5",
            "click MissionBack", "wait 0.5", "click CarSelectionPlay", "wait 0.5");
        Assert.Equal(0, At("UnlockLevelsPopup").x);
        Do("click ClosePopUp", "wait 0.5");
        Assert.Equal(2, At("UnlockLevelsPopup").x);
        Assert.False(StaticVariables.garagePopupShowing);
    }

    [Fact]
    public void TutorialLeadsFromCarOneToTheStuntRun()
    {
        // Without the saved flag the tutorial runs. At step 1 neither CarFront nor the store
        // button has an effect: car 1 stays and the pack row stays at x 2.
        Start("Garage");
        Do("wait 1", "click CarFront", "wait 1.1", "click GarageOutStore", "wait 0.5");
        Assert.NotNull(Find("tutoSteps1"));
        Assert.NotNull(Find("Car1"));
        Assert.Equal(2, At("PackRow").x);
        // BuyGold moves on to step 3 and saves the tutorial as seen, which is why a reload no
        // longer shows step 1.
        Do("click BuyGold", "wait 0.5");
        Assert.NotNull(Find("tutoSteps3"));
        Assert.Equal("true", PlayerPrefs.GetString("GarageTutorialShown", ""));
        // Play and then MissionBack reach step 4, with a glow and the stunt-run piece at x 0;
        // choosing StuntRun reaches step 5.
        Do("click CarSelectionPlay", "wait 0.5", "click MissionBack", "wait 0.5");
        Assert.NotNull(Find("tutoSteps4"));
        Assert.NotNull(Find("glowEffect"));
        Assert.Equal(0, At("StuntRunPiece").x);
        Do("click StuntRun", "wait 0.5");
        Assert.NotNull(Find("tutoSteps5"));
        EngineHost.LoadScene("Garage");
        Do("wait 0.1");
        Assert.Null(Find("tutoSteps1"));
    }

    [Fact]
    public void VideoRewardUnlocksCarTwo()
    {
        Start("Garage", Done, Car1);
        // Unloc_5VideoCar is sent to Main Camera while car 2 is shown. It sets car 2's flag,
        // enables play and removes the video button.
        Do("wait 1", "click CarFront", "wait 1.1", "send Unloc_5VideoCar Main Camera");
        Assert.Equal("1_1_0_0_0_", PlayerPrefs.GetString("UnlockedCars", ""));
        Assert.True(Enabled("CarSelectionPlay"));
        Assert.Null(Find("Btn_5Videos"));
    }

    [Fact]
    public void CameraEasesBehindThenOrbitsTiltsAndSpins()
    {
        Start("Garage", Done, Car1);
        // After 1.9 s the camera has eased in behind the car at about x 0, z -10. Two seconds
        // later its x has changed as it orbits.
        Do("wait 1.9");
        Vector3 eased = At("Main Camera");
        Assert.Equal(0, eased.x, 1);
        Assert.Equal(-10, eased.z, 0);
        Do("wait 2");
        Assert.NotEqual(eased.x, At("Main Camera").x, 2);
        // Ten upward drags of 200 pixels tilt the camera's local pitch to 25–31 degrees, and ten
        // downward ones bring it back to 4–10.
        for (int i = 0; i < 10; i++)
        {
            Do("drag 0 -200");
        }
        Assert.InRange(Find("Main Camera").transform.localEulerAngles.x, 25, 31);
        for (int i = 0; i < 10; i++)
        {
            Do("drag 0 200");
        }
        Assert.InRange(Find("Main Camera").transform.localEulerAngles.x, 4, 10);
        Vector3 before = At("Main Camera");
        Do("wait 1", "click CarFront");
        Vector3 after = At("Main Camera");
        // This is the change of heading around y. Atan2 jumps at ±180, so 170 and -170 degrees
        // give 340, and the Min turns that into the true 20.
        double turn = Math.Abs(Math.Atan2(after.x, after.z) - Math.Atan2(before.x, before.z)) * 180 / Math.PI;
        Assert.True(Math.Min(turn, 360 - turn) > 20);
    }

    [Fact]
    public void RetryGoesStraightBackToTheSameLevel()
    {
        // Level 3 of theme 2 is set after the scene loads; quitting the run and pressing retry
        // leads to the garage.
        Start("GameScene1", Done, Car1);
        StaticVariables.selectedLevelNumber = 3;
        StaticVariables.selectedThemeNumber = 2;
        Do("click BackFromOutSide", "click YESQUIT", "wait 1", "click retry", "wait 4");
        Assert.Equal("Garage", EngineHost.CurrentScene);
        // Level 1 set here shows that CarSelectionPlay goes straight to GameScene1 and brings back
        // level 3 and theme 2 rather than keeping the current values.
        StaticVariables.selectedLevelNumber = 1;
        Do("click CarSelectionPlay", "wait 4");
        Assert.Equal("GameScene1", EngineHost.CurrentScene);
        Assert.Equal(3, StaticVariables.selectedLevelNumber);
        Assert.Equal(2, StaticVariables.selectedThemeNumber);
    }
}
