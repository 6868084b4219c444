using System.IO;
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
        // a logo folder beside the data: its splashes are shown in turn, and with none the built-in ones
        Directory.CreateDirectory(Play.folder + "/logo");
        File.WriteAllText(Play.folder + "/logo/splash3.png", "");
        Host.fStart("premium");
        Splasher splasher = SystemFind.fFind<Splasher>();
        Assert.StartsWith("== MainMenu ==", Play.f("wait 10"));
        Assert.Equal("splash3", splasher.splash[0].sprite?.name);
        File.Delete(Play.folder + "/logo/splash3.png");
        Assert.StartsWith("== MainMenu ==", Play.fStart("premium", false));
    }
}
