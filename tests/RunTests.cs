/*
 * Plays runs in GameScene1 through Play and checks the intro pause, the steering tutorial, lane
 * changes, jumps, boost, crash and fail, and the rate popup. It also checks pause, quit, the fail
 * page buttons, the in-run store and the camera follow. Run loads the scene on a cleared saved
 * game and presses OKINTRO, and Fail goes on to quit and confirm so that the fail page comes up.
 * Every test but the intro test begins with one of them. Results come from the Car, Player and
 * Main Camera positions, Time.timeScale and the statics of CarController and GameManager.
 */
using UnityEngine;
using Xunit;
using static Play;

public class RunTests
{
    /// <summary>
    /// The 0.1 s wait lets the intro come up before OKINTRO starts the run.
    /// </summary>
    static void Run(params string[] saved)
    {
        Start("GameScene1", saved);
        Do("wait 0.1", "click OKINTRO");
    }

    /// <summary>
    /// Quitting with YESQUIT and waiting 1 s brings up the fail page without waiting for a crash,
    /// as QuitAsksFirst checks.
    /// </summary>
    static void Fail(params string[] saved)
    {
        Run(saved);
        Do("click BackFromOutSide", "click YESQUIT", "wait 1");
    }

    static Transform Car
    {
        get { return Find("Car").transform; }
    }

    [Fact]
    public void IntroHoldsTimeUntilOk()
    {
        // The intro holds Time.timeScale at 0, so Player's z stays the same over half a second.
        // After OKINTRO it moves more than 15 units in 0.5 s, and the intro is removed.
        Start("GameScene1");
        Do("wait 0.5");
        Assert.Equal(0, Time.timeScale);
        float z = At("Player").z;
        Do("wait 0.5");
        Assert.Equal(z, At("Player").z);
        Do("click OKINTRO", "wait 0.5");
        Assert.Null(Find("uiIntro"));
        Assert.True(At("Player").z > z + 15);
    }

    [Fact]
    public void TutorialWaitsForTheLeftMove()
    {
        Run();
        // While the left-swipe hint shows, a right move is ignored and the car stays at x 0; only
        // LeftMove ends the hint.
        Do("send RightMove Car", "wait 0.5");
        Assert.Equal(0, Car.localPosition.x, 1);
        Assert.NotNull(Find("LeftSwipeHint"));
        Do("send LeftMove Car", "wait 0.1");
        Assert.Null(Find("LeftSwipeHint"));
        Assert.False(CarController._carControl.tutoLeftisPlaying);
    }

    [Fact]
    public void SteeringChangesLanesLeansAndIsRefusedBesideAnObstacle()
    {
        Run();
        // During the move the car leans: a yaw of 330–350 is -30 to -10 degrees wrapped into
        // 0..360. Lanes sit at x -7, 0 and 7.
        Do("send LeftMove Car", "wait 0.1");
        Assert.InRange(Car.localEulerAngles.y, 330, 350);
        Do("wait 1");
        Assert.Equal(-7, Car.localPosition.x, 0);
        // Straight again reads near 0 or near 360 because the angle wraps.
        Assert.True(Car.localEulerAngles.y < 0.5f || Car.localEulerAngles.y > 359.5f);
        // Left and then right at once ends back in the middle lane.
        Do("send LeftMove Car", "send RightMove Car", "wait 1");
        Assert.Equal(0, Car.localPosition.x, 0);
        // This right move is refused and the car stays at 0; two seconds later the same move
        // reaches the lane at 7.
        Do("send RightMove Car", "wait 1");
        Assert.True(CarController._carControl.rightSideFree);
        Assert.Equal(0, Car.localPosition.x, 0);
        Do("wait 2", "send RightMove Car", "wait 1");
        Assert.Equal(7, Car.localPosition.x, 0);
    }

    [Fact]
    public void JumpRisesWithTheNoseUpAndLandsLaterAfterAnUpSwipe()
    {
        Run();
        // At 0.8 s the car is 8–10 up with its nose raised, which reads as a pitch of 330–359, up
        // to 30 degrees above level; by 1.6 s it is back below 2.
        Do("send JumpCar Car", "wait 0.8");
        Assert.InRange(Car.localPosition.y, 8, 10);
        Assert.InRange(Car.localEulerAngles.x, 330, 359);
        Do("wait 0.8");
        Assert.True(Car.localPosition.y < 2);
        // After UpSwipe the next jump goes higher: above 12 at 0.9 s.
        Do("send UpSwipe Car", "wait 0.5", "send JumpCar Car", "wait 0.9");
        Assert.True(Car.localPosition.y > 12);
        // A LeftMove in the air sets rotateLeft and does not cut the jump short: the car is still
        // above 8 at 1.2 s and down within one more second.
        Do("wait 1.5", "send JumpCar Car", "wait 0.3", "send LeftMove Car", "wait 0.9");
        Assert.True(CarController._carControl.rotateLeft);
        Assert.True(Car.localPosition.y > 8);
        Do("wait 1");
        Assert.True(Car.localPosition.y < 2);
    }

    [Fact]
    public void BoostSpeedsUpUntilItDrains()
    {
        Run();
        // Boost sets GameManager's speed to 140, starts the particles and the trail and makes the
        // camera go far. 2.1 s later they are gone and goFar is off.
        Do("send LeftMove Car", "send BoostToTheCar Car");
        Assert.Equal(140, GameManager._manager._carSpeed);
        Assert.NotNull(Find("leftParticle"));
        Assert.NotNull(Find("_tailRenderParent"));
        Assert.True(GameManager._manager._cameraFollow.goFar);
        Do("wait 2.1");
        Assert.Null(Find("rightParticle"));
        Assert.Null(Find("_tailRenderParent"));
        Assert.False(GameManager._manager._cameraFollow.goFar);
    }

    [Fact]
    public void CrashSlowsTimeBlastsAndFails()
    {
        Run();
        // With no steering the car crashes within 6.5 s: time slows to 0.2, speed drops to 0, a
        // blast is spawned and the status is failed. 3 s later the fail page and the rate popup
        // show.
        Do("wait 6.5");
        Assert.Equal(0.2f, Time.timeScale);
        Assert.Equal(0, GameManager._manager._carSpeed);
        Assert.NotNull(Find("introCam4"));
        Assert.NotNull(Find("_blastParticle(Clone)"));
        Assert.Equal(gameStatus.failed, GameManager._manager.status);
        Do("wait 3");
        Assert.NotNull(Find("failPage"));
        Assert.Equal(0, At("RatePopUp").x);
    }

    [Fact]
    public void RatePopupStaysAwayOnceRatedOrPutOff()
    {
        // With RatePopShown=true the popup stays away. Otherwise LATER hides it, and it stays away
        // on the next failed run after a reload as well.
        Fail("RatePopShown=true");
        Assert.NotNull(Find("failPage"));
        Assert.Equal(2, At("RatePopUp").x);
        Fail();
        Do("click LATER", "wait 0.5");
        Assert.Equal(2, At("RatePopUp").x);
        EngineHost.LoadScene("GameScene1");
        Do("wait 0.1", "click OKINTRO", "click BackFromOutSide", "click YESQUIT", "wait 1");
        Assert.Equal(2, At("RatePopUp").x);
    }

    [Fact]
    public void RateAndCancelHideThePopup()
    {
        Fail();
        Do("click RATE", "wait 0.5");
        Assert.Equal("true", PlayerPrefs.GetString("RatePopShown", ""));
        Assert.Contains("OpenURL market://", Printed);
        Assert.Equal(2, At("RatePopUp").x);
        Fail();
        Do("click CANCEL", "wait 0.5");
        Assert.Equal(2, At("RatePopUp").x);
    }

    [Fact]
    public void PauseStopsTheRunAndResumeGoesOn()
    {
        Run();
        // Pausing sets Time.timeScale to 0 and shows the pause page; resume sets it back to 1 and
        // removes the page.
        Do("send OnGamePause GameManager", "wait 0.2");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("pausePage"));
        Do("click resume", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("pausePage"));
    }

    [Fact]
    public void QuitAsksFirst()
    {
        Run();
        // The back button pauses at once; NOQUIT closes the exit popup and the run stays started.
        Do("click BackFromOutSide");
        Assert.Equal(0, Time.timeScale);
        Do("click NOQUIT", "wait 0.5");
        Assert.Null(Find("exitPopup"));
        Assert.Equal(gameStatus.started, GameManager._manager.status);
        Do("click BackFromOutSide", "click YESQUIT", "wait 1");
        Assert.NotNull(Find("failPage"));
    }

    [Theory]
    [InlineData("Home", "Menu")]
    [InlineData("next", "Garage")]
    [InlineData("Restart", "Menu")]
    public void FailPageButtonsLeaveTheRun(string button, string scene)
    {
        // Each case saves GarageTutorialShown; within 4 s Home and Restart reach the Menu, and
        // next reaches the Garage.
        Fail("GarageTutorialShown=true");
        Do("click " + button, "wait 4");
        Assert.Equal(scene, EngineHost.CurrentScene);
    }

    [Fact]
    public void InRunStoreShowsAndHides()
    {
        Run();
        // The in-run store slides to x 0 and back to x 2.
        Do("click GarageOutStorePlayArea", "wait 0.5");
        Assert.Equal(0, At("PlayAreaStore").x);
        Do("click PlayAreaBack", "wait 0.5");
        Assert.Equal(2, At("PlayAreaStore").x);
    }

    [Fact]
    public void CameraFollowsAndPullsOutAfterAJump()
    {
        Run();
        Do("wait 0.5");
        // The camera follows 25 units behind the car's z. A jump stretches the distance past 25.5,
        // and a second later it is back to exactly 25.
        Assert.Equal(Car.position.z - 25, At("Main Camera").z, 1);
        Do("send JumpCar Car", "wait 1.2");
        Assert.True(GameManager._manager._cameraFollow.distance > 25.5f);
        Do("wait 1");
        Assert.Equal(25, GameManager._manager._cameraFollow.distance);
    }
}
