using Xunit;

public class StartTests
{
    [Fact]
    public void SplashThenLoaderThenMainMenu()
    {
        string screen = Play.fStart();
        Assert.StartsWith("== MainMenu ==", screen);
        Assert.Equal("windows_mpc_premium", Status.platform);
        Assert.False(Status.isMobile);
        Assert.Equal("$0.99", Prices.prices[0]);
    }
}
