/*
 * Drives full races through Session. InRace goes from the menu to the garage, picks car 2, starts
 * level 3 and waits 3 seconds for the race scene, optionally after menu commands that set sound
 * and music first. Tests then check the starting camera and audio, the countdown, the boost bar's
 * timing, the speedometer, pause and resume, the race buttons, the finish and nitro triggers, and
 * the elimination checkpoints. ControlsShown asserts that all five in-race controls share one
 * visibility; it is used after pause, resume, fail and finish.
 */
using Xunit;

public class RaceTests
{
    /// <summary>Reaches the race as a player does, car 2 on level 3, after the given menu commands.</summary>
    static Session InRace(params string[] inMenu)
    {
        var game = new Session();
        game.Do(inMenu);
        // "select_car22" chooses car 2, and the 3-second wait lets the loading bar fill so scene 2
        // is loaded before the test begins.
        game.Do("call menu play", "call garage select_car22", "call menu level_3", "wait 3");
        return game;
    }

    static void ControlsShown(Session game, bool shown)
    {
        // Checks each control separately, so a single control left in the wrong state fails the
        // assert.
        foreach (var control in new[] { "pausebtn", "race", "break1", "boost_img", "boost_btn" })
            Assert.Equal(shown, game.On(control));
    }

    [Fact]
    public void OpensWithTheChosenCarAndTheMenusSoundAndMusic()
    {
        var game = InRace();
        Assert.Contains("scene 2 game play\nad: banner hidden", game.Output);
        // Only the chosen car cr2 and its camera are active. The race camera rcccam is on, the
        // finish camera is off, and all three boost effects are off.
        Assert.True(game.On("cr2") && game.On("cam2") && !game.On("cr1") && !game.On("cr3") && !game.On("cam1") && !game.On("cam3"));
        Assert.True(!game.On("cam") && game.On("rcccam") && !game.On("boost1") && !game.On("boost2") && !game.On("boost3"));
        Assert.Contains("volume 1,", game.Do("show"));
        // Music plays at 0.1 in the race and is back at 1 once "menu" returns to the menu scene.
        Assert.Contains("volume=0.1", game.Do("show music"));
        Assert.Contains("volume=1", game.Do("call cr2 menu", "show music"));
        // Muting with the inverted menu buttons carries into the race: global volume 0 and no
        // music object.
        game = InRace("call menu soundon", "call menu musicon");
        Assert.Contains("volume 0,", game.Do("show"));
        Assert.False(game.On("music"));
    }

    [Fact]
    public void CountdownThenAllCarsStartTogether()
    {
        var game = InRace();
        // Count_3 appears only after the first 0.1 seconds, with its sound. Each later second
        // swaps in the next number. The cars stay disabled while Go shows, and one second later
        // the player and all three opponents are enabled together.
        Assert.False(game.On("Count_3"));
        Assert.Contains("sound: Sound_Three plays", game.Do("wait 0.1"));
        Assert.True(game.On("Count_3"));
        game.Do("wait 1");
        Assert.True(!game.On("Count_3") && game.On("Count_2"));
        game.Do("wait 1");
        Assert.True(!game.On("Count_2") && game.On("Count_1"));
        game.Do("wait 1");
        Assert.True(!game.On("Count_1") && game.On("Go"));
        Assert.Contains("RCCCarControllerV2: enabled=False", game.Do("show cr2"));
        Assert.Contains("RCCAICarController: enabled=False", game.Do("show Opponent_car1"));
        game.Do("wait 1");
        Assert.False(game.On("Go"));
        Assert.Contains("RCCCarControllerV2: enabled=True", game.Do("show cr2"));
        for (int i = 1; i <= 3; i++) Assert.Contains("RCCAICarController: enabled=True", game.Do("show Opponent_car" + i));
    }

    [Fact]
    public void AFullBarBoostsThenDrainsAndRestsBeforeRefilling()
    {
        var game = InRace();
        // A press on a full bar sets isBoost, boostInput 2 and torque 10000, and shows BoostImage.
        // By 2.2 seconds the torque is back to 1700.
        game.Do("call boost_btn boostMethod");
        var car = game.Do("show cr2");
        Assert.Contains("isBoost=True", car);
        Assert.Contains("boostInput=2,", car);
        Assert.Contains("engineTorque=10000", car);
        Assert.True(game.On("BoostImage"));
        game.Do("wait 2.2");
        car = game.Do("show cr2");
        Assert.Contains("isBoost=False", car);
        Assert.Contains("engineTorque=1700", car);
        Assert.False(game.On("BoostImage"));
        // The bar stays at 0 until 7.0 seconds after the press (2.2 plus 4.8) and has started
        // refilling by 7.2.
        Assert.Contains("fillAmount=0,", game.Do("wait 4.8", "show boostBtn"));
        Assert.DoesNotContain("fillAmount=0,", game.Do("wait 0.2", "show boostBtn"));
        // A press 10.6 seconds after the first leaves the bar short of 1 half a second later.
        game.Do("wait 3.4", "call boost_btn boostMethod", "wait 0.5");
        Assert.DoesNotContain("fillAmount=1,", game.Do("show boostBtn"));
    }

    [Fact]
    public void APressBelowFullGivesNoBoost()
    {
        var game = InRace();
        // A second press made half a second later, with the bar below full, leaves isBoost False
        // and boostInput 1.
        game.Do("call boost_btn boostMethod", "wait 0.5", "call boost_btn boostMethod");
        var car = game.Do("show cr2");
        Assert.Contains("isBoost=False", car);
        Assert.Contains("boostInput=1,", car);
    }

    [Fact]
    public void SpeedometerShowsTheSpeed()
    {
        var game = InRace();
        // A speed of 130 shows as the text 130 and fills half of the dial image.
        game.Do("set cr2 speed 130", "wait 0.1");
        Assert.Contains("text=130", game.Do("show myspeed"));
        Assert.Contains("fillAmount=0.5,", game.Do("show barsImg"));
    }

    [Fact]
    public void PauseFreezesAndResumeUndoesIt()
    {
        var game = InRace();
        // Pausing prints an interstitial ad and the top banner, sets timeScale 0 and pause True
        // while keeping volume 1, shows Pause_panel and hides the controls. Resume hides the
        // banner and reverses each of these.
        var paused = game.Do("call cr2 pause");
        Assert.Contains("ad: Unity, Heyzap and AppLovin ad shown", paused);
        Assert.Contains("ad: top banner shown", paused);
        Assert.Contains("timeScale 0, volume 1, pause True", game.Do("show"));
        Assert.True(game.On("Pause_panel"));
        ControlsShown(game, false);
        Assert.Contains("ad: banner hidden", game.Do("call cr2 resume"));
        Assert.Contains("timeScale 1, volume 1, pause False", game.Do("show"));
        Assert.False(game.On("Pause_panel"));
        ControlsShown(game, true);
    }

    [Fact]
    public void RaceButtonsRestartLeaveGoOnFailAndRate()
    {
        var game = InRace();
        // Restarting from pause during a boost reloads scene 2, restores timeScale 1, and the
        // boost is off 0.1 seconds later.
        Assert.Contains("scene 2 game play", game.Do("call boost_btn boostMethod", "call cr2 pause", "call cr2 restart"));
        Assert.Contains("timeScale 1,", game.Do("show"));
        Assert.Contains("isBoost=False", game.Do("wait 0.1", "show cr2"));
        game.Do("call cr2 next");
        // "next" stores levelNo 4 (3 plus 1), and "menu" returns to Main_menu rather than the
        // selection panel.
        Assert.Contains("levelNo=4", game.Do("call cr2 menu", "show menu"));
        Assert.True(game.On("Main_menu") && !game.On("selection"));
        game = InRace();
        // A fail freezes time, shows level_fail and hides the controls; "rateus" still opens the
        // store page.
        game.Do("call cr2 fail");
        Assert.True(game.On("level_fail"));
        Assert.Contains("timeScale 0,", game.Do("show"));
        ControlsShown(game, false);
        Assert.Contains("open https://play.google.com/store/apps/details?id=", game.Do("call cr2 rateus"));
    }

    [Fact]
    public void NextFromTheLastLevelOpensTheMenu()
    {
        var game = new Session();
        game.Do("call menu play", "call garage select_car22", "call menu level_10", "wait 3");
        // Level 10 is the last, so "next" loads the menu scene instead of another level.
        Assert.Contains("scene 0 main_menu", game.Do("call cr2 next"));
        Assert.True(game.On("Main_menu"));
    }

    [Fact]
    public void FinishAndNitroTriggers()
    {
        var game = InRace();
        // The finish trigger swaps to the finish camera at once, but the ad and Level_complete
        // come only after a 2-second wait.
        game.Do("enter cr2 complete");
        Assert.True(!game.On("rcccam") && game.On("cam"));
        Assert.False(game.On("Level_complete"));
        Assert.Contains("ad: Unity, Heyzap and AppLovin ad shown", game.Do("wait 2"));
        Assert.True(game.On("Level_complete"));
        Assert.Contains("timeScale 0,", game.Do("show"));
        ControlsShown(game, false);
        game = InRace();
        // NitroOn and NitroOff toggle all three boost effects together.
        game.Do("enter cr2 NitroOn");
        Assert.True(game.On("boost1") && game.On("boost2") && game.On("boost3"));
        game.Do("enter cr2 NitroOff");
        Assert.True(!game.On("boost1") && !game.On("boost2") && !game.On("boost3"));
    }

    [Theory]
    [InlineData("elimination1", "Opponent_car1 Opponent_car2 cr2 Opponent_car3", "Opponent_car3")]
    [InlineData("elimination2", "Opponent_car1 cr2 Opponent_car2", "Opponent_car2")]
    public void APlayerThroughInTimeEliminatesTheJudgedRival(string checkpoint, string order, string eliminated)
    {
        var game = InRace();
        // The car to arrive last is eliminated: Opponent_car3, fourth of four at the first
        // checkpoint, or Opponent_car2, third of three at the second, while the player, arriving
        // earlier, carries on.
        foreach (var car in order.Split(' ')) game.Do($"enter {checkpoint} {car}");
        Assert.False(game.On(eliminated));
        Assert.False(game.On("level_fail"));
    }

    [Theory]
    [InlineData("elimination1", "Opponent_car1 Opponent_car2 Opponent_car3")]
    [InlineData("elimination2", "Opponent_car1 Opponent_car2")]
    [InlineData("elimination3", "Opponent_car1")]
    public void APlayerTooLateFailsTheLevel(string checkpoint, string order)
    {
        var game = InRace();
        // If every rival still racing (three, then two, then one) passes a checkpoint before the
        // player, the player is eliminated and the level fails with time frozen.
        foreach (var car in order.Split(' ')) game.Do($"enter {checkpoint} {car}");
        Assert.Contains("Player eliminated", game.Output);
        Assert.True(game.On("level_fail"));
        Assert.Contains("timeScale 0,", game.Do("show"));
    }

    [Fact]
    public void APlayerFirstAtTheLastCheckpointCompletesTheLevel()
    {
        var game = InRace();
        // Arriving first at the last checkpoint shows Level_complete between 1.9 and 2.1 seconds
        // later.
        game.Do("enter elimination3 cr2", "wait 1.9");
        Assert.False(game.On("Level_complete"));
        game.Do("wait 0.2");
        Assert.True(game.On("Level_complete"));
        Assert.Contains("timeScale 0,", game.Do("show"));
    }

    [Fact]
    public void AFailTriggerOpensTheFailPanelWithAdsAndLeavingHidesTheBanner()
    {
        var game = InRace();
        // The fail trigger freezes time and prints both the top banner and a video ad. Leaving
        // through "menu" hides the banner before loading scene 0.
        var opened = game.Do("enter cr2 fail");
        Assert.True(game.On("level_fail"));
        Assert.Contains("timeScale 0,", game.Do("show"));
        Assert.Contains("ad: top banner shown", opened);
        Assert.Contains("ad: Unity and Heyzap video shown", opened);
        Assert.Contains("ad: banner hidden\nscene 0 main_menu", game.Do("call cr2 menu"));
    }

    [Fact]
    public void RivalChecksSetTheFlagAndNameTheLastRival()
    {
        var game = InRace();
        // cube1 sets oppobool1 True and cube2 sets it back to False.
        Assert.Contains("oppobool1=True", game.Do("enter cr2 cube1", "show cr2"));
        Assert.Contains("oppobool1=False", game.Do("enter cr2 cube2", "show cr2"));
        // With rival waypoints 2, 5 and 4, checkpoint1 prints a destroy line. After Opponent_car3
        // is moved to 2, matching Opponent_car1, the same trigger prints none.
        game.Do("set Opponent_car1 currentWaypoint 2", "set Opponent_car2 currentWaypoint 5", "set Opponent_car3 currentWaypoint 4");
        Assert.Contains("aaa car destroy", game.Do("enter cr2 checkpoint1"));
        game.Do("set Opponent_car3 currentWaypoint 2");
        Assert.DoesNotContain("destroy", game.Do("enter cr2 checkpoint1"));
    }
}
