/*
 * Checks the Menu scene through Play: the way through Loading to the Garage, pages that slide in
 * and out, the order of back presses, the sound toggle and the rate popup. It also checks unpaid
 * purchases and service requests, and the blinking background. Each test calls Start, which clears
 * the saved game and statics and loads the scene, then reads results from objects, statics,
 * AudioListener and the printed output.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void PlayGoesThroughLoadingToTheGarage()
    {
        Start("Menu");
        // Two seconds after MenuPlay the Loading scene is up, with its car past 50 pixels and the
        // skid mark on; 1.5 s more reach the Garage.
        Do("click MenuPlay", "wait 2");
        Assert.Equal("Loading", EngineHost.CurrentScene);
        Assert.True(Find("car").GetComponent<GUITexture>().pixelInset.x > 50);
        Assert.True(Find("roadSkidMark").GetComponent<GUITexture>().enabled);
        Do("wait 1.5");
        Assert.Equal("Garage", EngineHost.CurrentScene);
    }

    [Fact]
    public void PagesShowAndHide()
    {
        Start("Menu");
        Do("click settings", "wait 0.5");
        // Pages sit at x 0 when open and at x 2 when closed.
        Assert.Equal(0, At("SettingsPage").x);
        Do("click SettingsHome", "wait 0.5", "click OutStore", "wait 0.5");
        Assert.Equal(2, At("SettingsPage").x);
        Assert.Equal(0, At("StorePage").x);
        Do("click StoreBack", "wait 0.5");
        Assert.Equal(2, At("StorePage").x);
    }

    [Fact]
    public void BackHidesCreditsFirstThenTheStore()
    {
        Start("Menu");
        // With credits and the store both open, the first back press closes only the credits and
        // their back button, and the second closes the store.
        Do("click credit", "wait 0.5", "click OutStore", "wait 0.5");
        Assert.True(Find("infoBack").GetComponent<GUITexture>().enabled);
        Do("click BackFromOutSide", "wait 0.5");
        Assert.False(Find("infoBack").GetComponent<GUITexture>().enabled);
        Assert.Equal(2, At("Credits").x);
        Assert.Equal(0, At("StorePage").x);
        Do("click BackFromOutSide", "wait 0.5");
        Assert.Equal(2, At("StorePage").x);
    }

    [Fact]
    public void SoundFlipsTextureAndVolume()
    {
        Start("Menu");
        // Sound off swaps in the soundOffTexture image and mutes AudioListener; a second click
        // brings the volume back to 1.
        Do("click SOUND");
        Assert.True(StaticVariables.soundOff);
        Assert.Equal("soundOffTexture", Find("SOUND").GetComponent<GUITexture>().texture.name);
        Assert.Equal(0, AudioListener.volume);
        Do("click SOUND");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void RatingIsSavedAndThePopupStaysAway()
    {
        Start("Menu");
        Do("click Menu_Rate");
        Assert.Null(Find("RatePopup"));
        Assert.Contains("OpenURL market://", Printed);
        EngineHost.LoadScene("Menu");
        Do("wait 0.1");
        Assert.Null(Find("RatePopup"));
        Start("Menu");
        Do("click Menu_Rate_Cancel");
        Assert.Null(Find("RatePopup"));
    }

    [Fact]
    public void PurchasesAreUnpaidAndServicesSayWhatWasAsked()
    {
        Start("Menu");
        // Each purchase prints that it was not paid and leaves the unlock flags at the string
        // "false"; promo code and leaderboard only print the request.
        Do("click OutStore", "wait 0.5", "click BUY 3", "click unlockAllCars", "click unlockAllLevels",
            "click promo code", "wait 0.5", "click leader board");
        Assert.Contains("propack was not paid", Printed);
        Assert.Contains("unlockallcars was not paid", Printed);
        Assert.Contains("Services: show the leaderboards", Printed);
        Assert.Contains("Services: enter a promo code", Printed);
        Assert.Equal("false", StaticVariables.unlockedAllCars);
        Assert.Equal("false", StaticVariables.unlockedAllLevels);
    }

    [Fact]
    public void BackgroundBlinksRedAndTheLoadingCarNeverLoads()
    {
        Start("Menu");
        Do("wait 1");
        // The red channel follows Mathf.PingPong(Time.time / 2, 1) and green stays 0.
        Color c = Camera.main.backgroundColor;
        Assert.Equal(Mathf.PingPong(Time.time / 2, 1), c.r, 1);
        Assert.Equal(0, c.g);
        // After 5 s the scene is still Menu, and its car sits at two thirds of the 1280-pixel
        // Screen.width, about 853.3.
        Do("wait 4");
        Assert.Equal("Menu", EngineHost.CurrentScene);
        Assert.Equal(1280 * 2 / 3f, Find("car").GetComponent<GUITexture>().pixelInset.x, 1);
    }
}
