/*
 * Checks that a fresh run opens the main menu scene with music on, and that play loads the garage
 * scene.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void OpensTheMenuThenPlayOpensTheGarage()
    {
        var game = new Session();
        Assert.StartsWith("scene 0 main_menu", game.Output);
        Assert.True(game.On("Main_menu") && game.On("musicON"));
        Assert.Contains("scene 1 garage", game.Do("call menu play"));
        Assert.StartsWith("scene 1 garage", game.Do("show"));
    }
}
