/*
 * Checks the garage scene through Session, which the tests use to start the game with given saved
 * values, to run command lines and to ask whether an object shows. InGarage opens the garage
 * through the menu's play button. Each test then presses garage or preview buttons and checks
 * which objects show, the script fields that show prints, and the saved values.
 */
using System.IO;
using Xunit;

public class GarageTests
{
    static Session InGarage(params string[] prefs)
    {
        var game = new Session(prefs);
        game.Do("call menu play");
        return game;
    }

    [Fact]
    public void OpensWithTheBalanceOwnedCarsAndTheMenusMusicFlag()
    {
        var game = InGarage("coins=20000", "car3=unlock");
        Assert.Contains("text=20000", game.Do("show coins"));
        // car3=unlock shows that car's continue button in place of its buy button, while car2, not
        // owned, still shows buyCar2.
        Assert.True(game.On("continuebtn2") && !game.On("buyCar3") && !game.On("continuebtn1") && game.On("buyCar2"));
        Assert.Contains("Music_Bool=True", game.Do("show garage"));
        // The garage is expected to report Music_Bool as False once musicon has been pressed on
        // the menu.
        game.Do("call garage back", "call menu musicon", "call menu play");
        Assert.Contains("Music_Bool=False", game.Do("show garage"));
    }

    [Fact]
    public void ArrowsStepThroughTheCarsAndHideTheMessage()
    {
        var game = InGarage();
        game.Do("call garage select_car2", "call garage rightarrow");
        Assert.True(!game.On("carselection1") && game.On("carselection2") && !game.On("img"));
        game.Do("call garage rightarrow1");
        Assert.True(!game.On("carselection2") && game.On("carselection3"));
        game.Do("call garage leftarrow1");
        Assert.True(game.On("carselection2") && !game.On("carselection3"));
        game.Do("call garage leftarrow");
        Assert.True(game.On("carselection1") && !game.On("carselection2"));
    }

    [Fact]
    public void PreviewSwapsCarsWithTheirButtons()
    {
        var game = InGarage();
        game.Do("call preview nbtnblueplayer");
        Assert.True(!game.On("bluecar") && !game.On("nbtnblue") && game.On("redcar") && game.On("pbtnred"));
        game.Do("call preview nbtnredplayer");
        Assert.True(!game.On("redcar") && !game.On("nbtnred") && game.On("whitecar") && game.On("nbtnwhite"));
        game.Do("call preview pbtnwhiteplayer");
        Assert.True(game.On("redcar") && !game.On("whitecar") && !game.On("pbtnwhite"));
        game.Do("call preview pbtnredplayer");
        Assert.True(game.On("bluecar") && !game.On("redcar") && game.On("nbtnblue"));
    }

    [Fact]
    public void CarsSpinAFixedAngleAFrame()
    {
        var game = InGarage();
        Assert.Contains("eulerAngles=(0, 0.7, 0)", game.Do("show carselection1"));
        // The car turns 0.7 degrees a frame: one frame has run by the time the garage opens and
        // 'wait 1' adds 60, so 61 × 0.7 = 42.7.
        Assert.Contains("eulerAngles=(0, 42.7, 0)", game.Do("wait 1", "show carselection1"));
    }

    [Fact]
    public void BuyingTakesThePriceAndTooFewCoinsShowTheMessage()
    {
        var game = InGarage("coins=20000");
        game.Do("call garage select_car2");
        // With 5000 left out of 20000, the second car costs 15000 and is bought as soon as it is
        // selected.
        Assert.Contains("text=5000", game.Do("show coins"));
        Assert.True(game.On("continuebtn1") && !game.On("buyCar2") && !game.On("img"));
        var garage = game.Do("show garage");
        Assert.Contains("carselect=2", garage);
        Assert.Contains("afterGarage=True", garage);
        game.Do("call garage select_car3");
        Assert.True(game.On("img") && !game.On("continuebtn2") && game.On("buyCar3"));
        Assert.Equal(new[] { "coins=5000", "car2=unlock" }, File.ReadAllLines("PlayerPrefs.txt"));
        // A new session given no saved lines is expected to keep the balance and the owned car
        // from the file written above.
        game = InGarage(null);
        Assert.Contains("text=5000", game.Do("show coins"));
        Assert.True(game.On("continuebtn1"));
    }

    [Fact]
    public void AnOwnedCarIsNotChargedAgain()
    {
        var game = InGarage("coins=20000", "car2=unlock");
        game.Do("call garage select_car2");
        Assert.Contains("text=20000", game.Do("show coins"));
        Assert.Contains("carselect=2", game.Do("show garage"));
    }

    /// <summary>
    /// The button names differ for each car. Each should load the menu with level selection open,
    /// and the chosen car should show on the next visit to the garage.
    /// </summary>
    [Theory]
    [InlineData("select_car1", 1)]
    [InlineData("select_car22", 2)]
    [InlineData("select_car33", 3)]
    public void ChoosingACarOpensLevelSelection(string button, int car)
    {
        var game = InGarage();
        Assert.Contains("scene 0 main_menu", game.Do("call garage " + button));
        Assert.True(game.On("selection") && !game.On("Main_menu"));
        game.Do("call menu play");
        Assert.True(game.On("carselection" + car));
    }

    [Theory]
    [InlineData("continue1")]
    [InlineData("back")]
    public void ContinueAndBackOpenTheMenu(string button)
    {
        var game = InGarage();
        Assert.Contains("scene 0 main_menu", game.Do("call garage " + button));
        Assert.True(game.On("Main_menu") && !game.On("selection"));
    }
}
