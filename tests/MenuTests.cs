/*
 * Exercises the main menu, the garage hand-off and the level-selection panels through Session,
 * which starts each run with a fresh or given PlayerPrefs.txt and drives the game with typed
 * commands. Each test builds its own Session, then sends "call", "key", "wait", "set" and "show"
 * commands. It checks either the text that Do returns or whether named objects are shown, through
 * On. AtLevelSelection is shared setup that passes through the menu and the garage, so later tests
 * start on the level panels. Session redirects Console output and rewrites the prefs file, and the
 * assembly disables parallel tests, so the runs never overlap.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// With no prefs the params array is empty, so Session deletes PlayerPrefs.txt and the game
    /// starts from defaults. Given strings such as "levels=4" become the file's lines instead.
    /// </summary>
    static Session AtLevelSelection(params string[] prefs)
    {
        var game = new Session(prefs);
        // Selecting car 1 in the garage returns to the menu scene, which opens on the selection
        // panel rather than on Main_menu.
        game.Do("call menu play", "call garage select_car1");
        return game;
    }

    [Fact]
    public void OpensWithTheSavedFlagsAndABanner()
    {
        var game = new Session();
        // With no saved file, the start of the run prints a top banner ad, and both saved flags
        // read 1.
        Assert.Contains("ad: top banner shown", game.Output);
        var menu = game.Do("show menu");
        Assert.Contains("Sound_Val=1", menu);
        Assert.Contains("Music_Val=1", menu);
        Assert.True(game.On("musicON") && game.On("soundON") && !game.On("musicOFF") && !game.On("soundOFF"));
        // "volume 1," in the general show output reflects music being on.
        Assert.Contains("volume 1,", game.Do("show"));
        // A saved "Removeads=1" line stops any banner from printing at start.
        Assert.DoesNotContain("banner", new Session("Removeads=1").Output);
    }

    [Fact]
    public void BackFromTheGarageOpensOnLevelSelection()
    {
        var game = AtLevelSelection();
        Assert.True(game.On("selection") && !game.On("Main_menu"));
    }

    [Fact]
    public void SoundButtonsSwapIconsAndValue()
    {
        var game = new Session();
        // Each button does the reverse of its name: "soundon" turns sound off, showing the
        // soundOFF icon and storing 0, and "soundof" restores the icon and stores 1.
        game.Do("call menu soundon");
        Assert.True(game.On("soundOFF") && !game.On("soundON"));
        Assert.Contains("Sound_Val=0", game.Do("show menu"));
        game.Do("call menu soundof");
        Assert.True(game.On("soundON") && !game.On("soundOFF"));
        Assert.Contains("Sound_Val=1", game.Do("show menu"));
    }

    [Fact]
    public void MusicButtonsSwapIconsValueAndVolume()
    {
        var game = new Session();
        // "musicon" mutes music, storing Music_Val=0 and dropping the global volume to 0;
        // "musicoff" brings both back to 1.
        game.Do("call menu musicon");
        Assert.True(game.On("musicOFF") && !game.On("musicON"));
        Assert.Contains("Music_Val=0", game.Do("show menu"));
        Assert.Contains("volume 0,", game.Do("show"));
        game.Do("call menu musicoff");
        Assert.True(game.On("musicON") && !game.On("musicOFF"));
        Assert.Contains("Music_Val=1", game.Do("show menu"));
        Assert.Contains("volume 1,", game.Do("show"));
    }

    [Fact]
    public void OneMusicObjectIsKeptAcrossScenes()
    {
        var game = new Session();
        game.Do("call menu play");
        Assert.True(game.On("music"));
        // Multiline lets ^ match at every line start, so exactly one "music " line after returning
        // from the garage means the kept music object is not duplicated when the menu scene loads
        // again.
        Assert.Single(Regex.Matches(game.Do("call garage back", "show"), "^music ", RegexOptions.Multiline));
    }

    [Fact]
    public void SettingsOpenAndCloseWithAClick()
    {
        var game = new Session();
        game.Do("call menu seting");
        Assert.True(game.On("setting") && !game.On("Main_menu"));
        // Closing settings plays the menu click sound as well as swapping the panels back.
        Assert.Contains("sound: menu plays", game.Do("call menu back"));
        Assert.True(!game.On("setting") && game.On("Main_menu"));
    }

    [Fact]
    public void EscapeTogglesTheQuitPanelWithAnAdOnOpening()
    {
        var game = new Session();
        // Only the Escape press that opens the quit panel prints an ad; the press that closes it
        // prints none.
        Assert.Contains("ad: AppLovin", game.Do("key Escape"));
        Assert.True(game.On("quitshow") && !game.On("Main_menu"));
        Assert.DoesNotContain("ad:", game.Do("key Escape"));
        Assert.True(!game.On("quitshow") && game.On("Main_menu"));
    }

    [Fact]
    public void EscapeDoesNothingInSettingsOrAfterTheGarage()
    {
        var game = new Session();
        // Escape is ignored while settings are open and also while the selection panel is showing.
        game.Do("call menu seting", "key Escape");
        Assert.False(game.On("quitshow"));
        game = AtLevelSelection();
        game.Do("key Escape");
        Assert.False(game.On("quitshow"));
    }

    [Fact]
    public void QuitButtonsToggleCloseAndQuit()
    {
        var game = new Session();
        // The quit button toggles the panel just as Escape does, and "quitno" closes it. After
        // "quityes", Game.Command returns false for any further command.
        game.Do("call menu quit");
        Assert.True(game.On("quitshow") && !game.On("Main_menu"));
        game.Do("call menu quit");
        Assert.True(!game.On("quitshow") && game.On("Main_menu"));
        game.Do("call menu quit", "call menu quitno");
        Assert.True(!game.On("quitshow") && game.On("Main_menu"));
        game.Do("key Escape");
        Assert.True(game.On("quitshow"));
        Assert.Contains("the game quits", game.Do("call menu quityes"));
        Assert.False(Game.Command("show"));
    }

    [Fact]
    public void PlayWithAnInterstitialAndShopOpenTheGarage()
    {
        var played = new Session().Do("call menu play");
        Assert.Contains("ad: interstitial shown", played);
        // Play shows an interstitial ad before loading scene 1; the shop button loads the same
        // scene.
        Assert.Contains("scene 1 garage", played);
        Assert.Contains("scene 1 garage", new Session().Do("call menu shop"));
    }

    [Fact]
    public void ArrowsPageThroughLevelSelection()
    {
        var game = AtLevelSelection();
        // Each panel has its own arrows: "rightarrow" goes from selection to selection1,
        // "rightarrow1" from selection1 to selection2, and the left arrows step back.
        game.Do("call menu rightarrow");
        Assert.True(!game.On("selection") && game.On("selection1"));
        game.Do("call menu rightarrow1");
        Assert.True(!game.On("selection1") && game.On("selection2"));
        game.Do("call menu leftarrow1");
        Assert.True(game.On("selection1") && !game.On("selection2"));
        game.Do("call menu leftarrow");
        Assert.True(game.On("selection") && !game.On("selection1"));
    }

    [Fact]
    public void ALevelOpensTheRaceOnceTheBarHasFilled()
    {
        var game = new Session();
        // A level can be chosen straight from the menu scene. It hides the banner, stores
        // levelNo=3, swaps selection for the loading panel, and within 3 seconds the race scene
        // loads.
        Assert.Contains("ad: banner hidden", game.Do("call menu level_3"));
        Assert.Contains("levelNo=3", game.Do("show menu"));
        Assert.True(!game.On("selection") && game.On("loading"));
        Assert.Contains("scene 2 game play", game.Do("wait 3"));
    }

    [Fact]
    public void ASlowBarOpensTheRaceAfterFiveSeconds()
    {
        var game = new Session();
        // Lowering the bar's minValue to -300 keeps it from filling in the usual time. The race
        // then loads only between 4.9 and 5.1 seconds after the level call.
        game.Do("set loading minValue -300", "call menu level_3");
        Assert.DoesNotContain("scene 2", game.Do("wait 4.9"));
        Assert.Contains("scene 2 game play", game.Do("wait 0.2"));
    }

    [Fact]
    public void LaterLevelsHideTheirOwnPanel()
    {
        var game = AtLevelSelection();
        // Level 5 sits on selection1 and level 9 on selection2, and each hides the panel it was
        // chosen from.
        game.Do("call menu rightarrow", "call menu level_5");
        Assert.True(!game.On("selection1") && game.On("loading"));
        game = AtLevelSelection();
        game.Do("call menu rightarrow", "call menu rightarrow1", "call menu level_9");
        Assert.True(!game.On("selection2") && game.On("loading"));
    }

    [Fact]
    public void SavedLevelsOpenLocksAndButtons()
    {
        // With levels=4, i=4 gives a hidden lock and an interactable button, while i=5 gives a
        // shown lock and a disabled button. So locks show only for levels 5 to 10, and buttons
        // work only for levels 2 to 4.
        var game = AtLevelSelection("levels=4");
        for (int i = 2; i <= 10; i++)
        {
            Assert.Equal(i > 4, game.On("selection/Lockimage" + i));
            Assert.Equal(i <= 4, game.Do("show LevelButton" + i).Contains("interactable=True"));
        }
        // With no saved levels, lock 2 is shown on both the first and the second panel.
        game = AtLevelSelection();
        game.Do("call menu rightarrow");
        Assert.True(game.On("selection/Lockimage2") && game.On("selection1/Lockimage2"));
    }

    [Fact]
    public void AWatchedVideoUnlocksOneMoreLevel()
    {
        var game = AtLevelSelection();
        // Reaching selection with no prefs writes levels=1 to the file.
        Assert.Contains("levels=1", File.ReadAllText("PlayerPrefs.txt"));
        Assert.True(game.On("VideoButton1") && !game.On("VideoButton2"));
        // A rewarded video raises the saved count to 2 and moves the video button on by one,
        // hiding the first holder.
        Assert.Contains("ad: video rewardedVideo", game.Do("call selection watchVideo"));
        Assert.Contains("levels=2", File.ReadAllText("PlayerPrefs.txt"));
        Assert.True(game.On("VideoButton2") && !game.On("VideoHolder1"));
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        var game = new Session();
        // Each link button prints an open line for its page; "more" also plays the menu click
        // sound.
        var more = game.Do("call menu more");
        Assert.Contains("open https://play.google.com/store/apps/dev?id=", more);
        Assert.Contains("sound: menu plays", more);
        Assert.Contains("open https://www.facebook.com/", game.Do("call menu likeus"));
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.racinggame", game.Do("call menu rateus"));
    }

    [Fact]
    public void LaterPanelsClearTheSameLocksAsTheFirst()
    {
        // With levels=9, both later panels hide locks 2 to 9 and show only lock 10, matching the
        // first panel's unlock count.
        var game = AtLevelSelection("levels=9");
        game.Do("call menu rightarrow", "call menu rightarrow1");
        foreach (var panel in new[] { "selection1", "selection2" })
            for (int i = 2; i <= 10; i++)
                Assert.Equal(i == 10, game.On($"{panel}/Lockimage{i}"));
    }
}
