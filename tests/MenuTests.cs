/*
 * Drives the main menu, options, help pages and map through Play's typed lines, and checks the
 * screen text and the static game state. Most tests begin with Play.fNewProfile. A later
 * Play.fStart(build, false) restarts in the same temporary folder, so it reads back what the menus
 * saved to the profile. Play.cs turns off parallel runs for the assembly, so the statics a test
 * sets (LVL.gate, Options, Player, Input) are never changed by another test while it runs.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuOpensShopTrophiesMapAndExitsAfterConfirmation()
    {
        Play.fNewProfile();
        Assert.Contains("ShopText: Shop", Play.f("press GUI_MainMenu.fShop"));
        // The press with 11 leaves the shop window closed.
        Assert.DoesNotContain("ShopText", Play.f("press Shop_ButtonEngine.fSwitch 11"));
        Assert.StartsWith("== Trophies ==", Play.f("press GUI_MainMenu.fTrophies"));
        Assert.StartsWith("== MainMenu ==", Play.f("press TrophiesRoom.fBack"));
        // Exit asks first, and cancel closes the question without quitting.
        Assert.Contains("ExitText: Do you really want to quit?", Play.f("press GUI_MainMenu.fSureExit"));
        Assert.DoesNotContain("ExitText", Play.f("press GUI_MainMenu.fCancel"));
        Assert.False(Player.quit);
        Assert.StartsWith("== Map ==", Play.f("press GUI_MainMenu.fPlay"));
        Assert.StartsWith("== MainMenu ==", Play.f("press GUI_Map_Buttons.fExit"));
        Play.f("press GUI_MainMenu.fSureExit", "press GUI_MainMenu.fExit");
        Assert.True(Player.quit);
        // a build with play.url beside its data opens it on quit; the shell here can't, and the game quits all the same
        System.IO.File.WriteAllText(Play.folder + "/play.url", "[InternetShortcut]");
        Play.fStart("premium", false);
        Play.f("quit");
        Assert.True(Player.quit);
    }

    [Fact]
    public void MenuPlayResumesTheMiniGameLeftUnfinished()
    {
        Play.fNewProfile();
        // Loads the mini game directly and quits inside it, so the restart that follows in the
        // same folder finds it unfinished.
        SceneManager.fLoadScene(Scenes.miniGame);
        Play.f("wait 1", "quit");
        Play.fStart("premium", false);
        Assert.StartsWith("== MiniGame ==", Play.f("press GUI_MainMenu.fPlay"));
        // once it is finished, play goes to the map again
        Play.f("key Keypad0", "press MiniGame_Controller.fToMap", "press GUI_Map_Buttons.fExit");
        Assert.StartsWith("== Map ==", Play.f("press GUI_MainMenu.fPlay"));
    }

    [Fact]
    public void MenuOptionsSetVolumesScreenAndCursorAndOkSavesThem()
    {
        Play.fNewProfile();
        Assert.NotNull(Player.cursor);
        string screen = Play.f("press GUI_Option.fOptions", "press GUI_Option.fMusicSlider 0.2", "press GUI_Option.fSoundSlider 0.7", "press GUI_Option.fCursor false", "press GUI_Option.fFullScreen");
        // the moved controls show what was set
        Assert.Contains("GUI_Option.fMusicSlider: 0.2", screen);
        Assert.Contains("GUI_Option.fCursor: off", screen);
        // The music slider sets the main theme's volume at once, and turning the cursor option off
        // clears Player.cursor.
        Assert.Equal(0.2f, Audio_MainMusick.gate.MainTeme.volume);
        Assert.Null(Player.cursor);
        Assert.True(Screen.fullScreen);
        Assert.Equal(1920, Screen.width);
        Assert.Contains("HelpBtn.fShowHelp true", Play.f("press GUI_Option.fHelp"));
        Assert.Contains("CreditsText: ", Play.f("press GUI_Option.fClose", "press GUI_Option.fCredits"));
        // Return goes from the credits back to the options window, and OK closes the window and
        // saves.
        Assert.Contains("OptionsText: ", Play.f("key Return"));
        Assert.DoesNotContain("OptionsText: ", Play.f("press GUI_Option.fOK"));

        // a new start reads them back from the profile
        Options.MusicVolume = Options.SoundVolume = 0.5f;
        Options.GameCursor = true;
        Play.fStart("premium", false);
        string s = Play.f("press GUI_Option.fOptions");
        Assert.Contains("GUI_Option.fMusicSlider: 0.2", s);
        Assert.Contains("GUI_Option.fSoundSlider: 0.7", s);
        Assert.Contains("GUI_Option.fCursor: off", s);
        Assert.Null(Player.cursor);
    }

    [Fact]
    public void MenuHelpAndRulesPagesLeadToTheTutorial()
    {
        Play.fNewProfile();
        string s = Play.f("press GUI_Option.fOptions", "press GUI_Option.fHelp", "press HelpBtn.fShowHelp true + HelpController.fIsHelpPage true");
        Assert.Contains("Header: How to solve", s);
        // Help opens on page 1 of 3 with no previous button. Two presses of next reach page 3,
        // where the next button is hidden.
        Assert.Contains("Page: 1/3", s);
        Assert.DoesNotContain("[HelpController.fPreviousPage]", s);
        s = Play.f("press HelpController.fNextPage", "press HelpController.fNextPage");
        Assert.Contains("Page: 3/3", s);
        Assert.DoesNotContain("[HelpController.fNextPage]", s);
        Assert.Equal(-1600f, SystemFind.fFind<HelpController>().pagesHelp.anchoredPosition.x);
        Assert.Contains("Page: 2/3", Play.f("press HelpController.fPreviousPage"));

        // The first press closes help and rules. The second opens the rules pages, which start
        // again at page 1 of 3.
        s = Play.f("press HelpBtn.fShowHelp false + HelpBtn.fShowRules false", "press HelpBtn.fShowRules true + HelpController.fIsHelpPage false");
        Assert.Contains("Header: How to play", s);
        Assert.Contains("RulesPages0: Paint the cells", s);
        Assert.Contains("Page: 1/3", s);
        s = Play.f("press HelpController.fGoTutorial");
        Assert.StartsWith("== Griddle ==", s);
        Assert.Contains("[Tutorial_Controller.fTutorialStart]", s);
        // A sum of 0 means pack 0 and level 0, as long as neither index is negative.
        Assert.Equal(0, LVL.gate.PackSelect + LVL.gate.LevelSelect);
        Play.f("press Tutorial_Controller.fShowCloseWindow", "press Tutorial_Controller.fTutorialClose");
    }

    [Fact]
    public void MenuHelpPagesTurnBySwipeOnMobile()
    {
        Play.fStart("mobile");
        string s = Play.f("press GUI_Option.fOptions", "press GUI_Option.fHelp", "press HelpBtn.fShowHelp true + HelpController.fIsHelpPage true");
        // The mobile options have no cursor setting.
        Assert.DoesNotContain("GUI_Option.fCursor", s);
        Assert.Contains("Page: 1/3", s);
        // A 200 px swipe to the left turns to the next page, a 30 px swipe turns nothing, and 200
        // px to the right turns back.
        Assert.Contains("Page: 2/3", fSwipe(600f, 400f));
        Assert.Contains("Page: 2/3", fSwipe(600f, 570f));
        Assert.Contains("Page: 1/3", fSwipe(400f, 600f));
    }

    static string fSwipe(float from, float to)
    {
        // The pointer is placed before the press and moved while the button is held. The 0.1 s
        // wait comes before the release, whose screen is returned.
        Input.mousePosition = new Vector3(from, 300f, 0f);
        Play.f("mouse 0 down");
        Input.mousePosition = new Vector3(to, 300f, 0f);
        Play.f("wait 0.1");
        return Play.f("mouse 0 up");
    }

    [Fact]
    public void MenuMapShowsStarsLocksScrollsAndPlaysTheFurthestLevel()
    {
        Play.fNewProfile();
        LVL.gate.LevelStars[0, 0] = 2;
        LVL.gate.LevelOpen[0, 1] = true;
        string s = Play.f("press GUI_MainMenu.fPlay");
        // Pack 0 shows its 2 of 9 stars, and the world shows 2 of the 12 it needs. Pack 1 is
        // locked, so its count is not shown.
        Assert.Contains("Pack0Stars: 2 /9", s);
        Assert.Contains("World2Stars: 2/12", s);
        Assert.DoesNotContain("Pack1Stars", s);
        s = Play.f("press GUI_Map_Buttons.fLevelSelect 0");
        // The labels count from 1: Level 1 is index 0, so "fLoadLevel 2" is Level 3, the locked
        // one.
        Assert.Contains("Level 1: open, stars 2", s);
        Assert.Contains("Level 2: open, stars 0", s);
        Assert.Contains("Level 3: locked", s);
        GUI_Map_Level first = SystemFind.fFind<GUI_Map_Level>();
        Assert.Equal("Level_0", first.prewiew.sprite.name);
        Assert.Equal(0f, first.status.color.a);
        Assert.Contains("LockLevelText: ", Play.f("press GUI_Map_Buttons.fLoadLevel 2"));
        Assert.Contains("LockPackText: ", Play.f("press GUI_Map_Buttons.fHideLock", "press GUI_Map_Buttons.fCancel", "press GUI_Map_Buttons.fLevelSelect 1"));
        s = Play.f("press GUI_Map_Buttons.fHideLock", "press GUI_Map_Buttons.fLevelSelect 2");
        // The world costs 1000 coins and a new profile can't pay that, so no unlock button is
        // shown.
        Assert.Contains("OpenWorld: Collect 12 stars to open this world / or open it now for 1000 coins.", s);
        Assert.DoesNotContain("[GUI_Map_Buttons.fUnlockWorld]", s);
        Play.f("press GUI_Map_Buttons.fHideLock");

        // the wheel and the arrows scroll the map within its bounds
        RectTransform map = SystemFind.fFind<MapMove>().maps[0];
        Input.SetAxis("Mouse ScrollWheel", -1f);
        Play.f("wait 0.05");
        Input.SetAxis("Mouse ScrollWheel", 0f);
        Assert.Equal(-100f, map.anchoredPosition.y);
        Play.f("press GUI_Map_Pointer#0.OnPointerUp", "press GUI_Map_Pointer#0.OnPointerUp", "press GUI_Map_Pointer#0.OnPointerUp");
        // Three presses of the first arrow stop at -600, and one press of the second moves back by
        // 200.
        Assert.Equal(-600f, map.anchoredPosition.y);
        Play.f("press GUI_Map_Pointer#1.OnPointerUp");
        Assert.Equal(-400f, map.anchoredPosition.y);

        // The map's play button opens the furthest open level, index 1.
        Assert.StartsWith("== Griddle ==", Play.f("press GUI_Map_Buttons.fPlay"));
        Assert.Equal(1, LVL.gate.LevelSelect);
        Play.f("press Tutorial_Controller.fShowCloseWindow", "press Tutorial_Controller.fTutorialClose");
        Assert.False(Tutorial_Static.enable);
    }

    [Fact]
    public void MenuMapUnlocksAWorldForCoins()
    {
        Play.fNewProfile();
        LVL.gate.Money = 1000;
        LVL.gate.LevelStars[0, 0] = 2;
        string s = Play.f("press GUI_MainMenu.fPlay", "press GUI_Map_Buttons.fLevelSelect 2");
        // With the full 1000 coins, the unlock button appears.
        Assert.Contains("[GUI_Map_Buttons.fUnlockWorld]", s);
        Play.f("press GUI_Map_Buttons.fUnlockWorld");
        Assert.StartsWith("== Map ==", Play.f("press GUI_Map_Buttons.fThanks"));
        s = Play.f("press GUI_Map_Buttons.fLevelSelect 2");
        Assert.Contains("Level 1: open, stars 0", s);
        Assert.Contains("Pack1Stars: 0 /9", s);
        // an open world counts its own stars
        Assert.Contains("World2Stars: 0/18", s);

        // After a restart in the same folder, the coins are spent. Pack 2 has its first level open
        // but not its second, and level 2 of pack 1 is open as well.
        Play.fStart("premium", false);
        Assert.Equal(0, LVL.gate.Money);
        Assert.True(LVL.gate.LevelOpen[2, 0]);
        Assert.True(LVL.gate.LevelOpen[1, 2]);
        Assert.False(LVL.gate.LevelOpen[2, 1]);
    }
}
