using System;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;

/// <summary>
/// Trophies, dialogues, the mini-game, the tutorial, cheats, ads and analytics, then
/// the rules of trophies, story timing and the music at a finish.
/// </summary>
public class ExtraTests
{
    /// <summary>
    /// Turns the mini-game's cards pair by pair by their places, as a player who remembers them.
    /// </summary>
    static string fPairs()
    {
        MiniGame_Card[] cards = MiniGame_Controller.gate.GetComponentsInChildren<MiniGame_Card>();
        for (int a = 0; a < cards.Length; a++)
            for (int b = a + 1; b < cards.Length; b++)
                if (cards[a].Number == cards[b].Number)
                    Play.f("press MiniGame_Card#" + Host.fPlace(cards[a]) + ".OnMouseDown", "press MiniGame_Card#" + Host.fPlace(cards[b]) + ".OnMouseDown");
        return Play.f("wait 2");
    }

    /// <summary>
    /// Solves the level and opens its finish window.
    /// </summary>
    static string fFinish(int pack, int level)
    {
        ShopTests.fLevel(pack, level);
        ShopTests.fSolve();
        return Play.f("wait 3", "press Griddle_Button_Menu.fShowFinish");
    }

    [Fact]
    public void ExtraTrophiesCountedShownAndListedByPage()
    {
        Play.fNewProfile();
        Play.f("press GUI_MainMenu.fPlay");
        // world 0 (packs 0 and 1) solved without hints but for its first level
        for (int i = 1; i < 6; i++)
            LVL.gate.LevelStars[i / 3, i % 3] = 3;
        string screen = fFinish(0, 0);
        Assert.Contains("Trophy: First picture", screen);
        Assert.Contains("Stars: 0", screen);
        Assert.Contains("Stars: 3", Play.f("press Trophies_GUI.fClose"));
        Assert.Equal(1, TrophiesController.trophies[1].amount);
        screen = Play.f("press Griddle_Button_Menu.fFinishToMap", "press GUI_Map_Buttons.fOpenTrophies");
        Assert.StartsWith("== Trophies ==", screen);
        Assert.Contains("Trophy0: First picture\nTrophy0Count: 1/1\nTrophy1: Picture solver\nTrophy1Count: 1/10", screen);
        Assert.Contains("Page: 1/4", screen);
        screen = Play.f("press TrophiesRoom.fNextPage", "press TrophiesRoom.fNextPage", "press TrophiesRoom.fNextPage", "press TrophiesRoom.fNextPage");
        Assert.Contains("Trophy0: Full of life\nTrophy0Count: 0/1\nPage: 4/4", screen);
        screen = Play.f("press TrophiesRoom.fPreviousPage");
        Assert.Contains("Page: 3/4", screen);
        Assert.StartsWith("== Map ==", Play.f("press TrophiesRoom.fBack"));
        // the world counts once, not again on a later finish in it
        fFinish(0, 0);
        Assert.Equal(1, TrophiesController.trophies[6].amount);
    }

    [Fact]
    public void ExtraDialogueByPagesAndItemThenLevelOrMap()
    {
        Play.fNewProfile();
        Play.f("press GUI_MainMenu.fPlay");
        LVL.gate.LevelOpen[1, 0] = true;
        string screen = Play.f("press GUI_Map_Buttons.fLevelSelect 1", "press GUI_Map_Buttons.fLoadLevel 0", "key Return");
        Assert.StartsWith("== Dialogue ==", screen);
        Assert.Contains("Story: Hello, Ann! I have lost the key", screen);
        // the item's page turns by itself after 5 s; used sooner, the page it turns to stays
        SystemFind.fFind<Dialogues_Controller>().data[0].pages[1].autoClick = 5f;
        screen = Play.f("press Dialogues_Button#0.OnMouseDown", "key Return");
        Assert.Contains("Story: Maybe it is in this old chest.", screen);
        Assert.Contains("Story: Thank you!", Play.f("press Dialogues_Button#1.OnMouseDown"));
        Assert.StartsWith("== Griddle ==", Play.f("key Return"));
        Assert.True(LVL.gate.Dialogues[0]);
        Assert.Equal(1, LVL.gate.PackSelect);
        // the last story comes after the game's last level, which the map's play opens, and returns to the map
        Play.f("press Griddle_Button_Menu.fShowMenu true", "press Griddle_Button_Menu.fShowToMapWindow true", "press Griddle_Button_Menu.fToMap");
        for (int p = 0; p < 4; p++)
            for (int l = 0; l < 3; l++)
                LVL.gate.LevelOpen[p, l] = true;
        Assert.StartsWith("== Griddle ==", Play.f("press GUI_Map_Buttons.fPlay"));
        ShopTests.fSolve();
        screen = Play.f("wait 3", "press Griddle_Button_Menu.fShowFinish", "press Trophies_GUI.fClose", "press Griddle_Button_Menu.fNextLevel");
        Assert.Contains("Story: Welcome back, Ann!", screen);
        screen = Play.f("press Dialogues_Button#0.OnMouseDown", "press Dialogues_Button#1.OnMouseDown", "key Return");
        Assert.StartsWith("== Map ==", screen);
        Assert.True(LVL.gate.Dialogues[1]);
    }

    [Fact]
    public void ExtraMiniGameAfterPackPlayedOnce()
    {
        Play.fNewProfile();
        Play.f("press GUI_MainMenu.fPlay");
        LVL.gate.LevelOpen[0, 2] = true;
        fFinish(0, 2);
        UnityEngine.Random.InitState(1);
        string screen = Play.f("press Trophies_GUI.fClose", "press Griddle_Button_Menu.fFinishToMap");
        Assert.StartsWith("== MiniGame ==", screen);
        Assert.Contains("RulesText: Turn two cards at a time", screen);
        Assert.Contains("Card #5: ?", screen);
        // the cards are listed by their places on the table, where this deal put no pair on the first two
        screen = Play.f("press MiniGame_MenuPause.fShowRules false", "press MiniGame_Card#0.OnMouseDown", "press MiniGame_Card#1.OnMouseDown");
        Assert.Matches(@"Card #0: (\d)\nCard #1: (?!\1)\d\n", screen);
        Play.f("wait 2");
        screen = fPairs();
        Assert.DoesNotContain("Card #", screen);
        Assert.Contains("Trophy: Card player", screen);
        // trophies reached: first picture and card player
        Assert.Equal(2, TrophiesController.trophies[10].amount);
        Assert.True(LVL.gate.MiniGame[0]);
        Assert.StartsWith("== Map ==", Play.f("press MiniGame_Controller.fToMap"));
        fFinish(0, 2);
        Assert.StartsWith("== Map ==", Play.f("press Trophies_GUI.fClose", "press Griddle_Button_Menu.fNextLevel"));
    }

    [Fact]
    public void ExtraTutorialGuidesKeepsPagesAndCloses()
    {
        Play.fNewProfile();
        Play.f("press GUI_MainMenu.fPlay");
        string screen = Play.f("press GUI_Map_Buttons.fLevelSelect 0", "press GUI_Map_Buttons.fLoadLevel 0");
        Assert.Contains("[Tutorial_Controller.fTutorialStart]", screen);
        screen = Play.f("press Tutorial_Controller.fTutorialStart", "press Tutorial_Controller.fNextSlide", "press Tutorial_Controller.fNextSlide");
        Assert.Contains("TutorialText: Hold the button and drag", screen);
        // a slide that asks for a line goes on once it is painted
        Play.f("press Tutorial_Controller.fNextSlide", "drag 4 0 4 9");
        Assert.Equal(5, Tutorial_Controller.getPage);
        // leaving midway keeps the page, and the tutorial stays in its level
        Play.f("press Griddle_Button_Menu.fShowMenu true", "press Griddle_Button_Menu.fShowToMapWindow true", "press Griddle_Button_Menu.fToMap");
        Assert.DoesNotContain("ShopText", Play.f("press GUI_Map_Buttons.fOpenShop", "press Shop_ButtonEngine.fSwitch 11"));
        screen = Play.f("press GUI_Map_Buttons.fLevelSelect 0", "press GUI_Map_Buttons.fLoadLevel 0");
        Assert.Contains("TutorialText: A clue of 10 fills the whole line.", screen);
        Assert.Equal(5, Tutorial_Controller.getPage);
        screen = Play.f("press Tutorial_Controller.fShowCloseWindow", "press Tutorial_Controller.fTutorialClose");
        Assert.DoesNotContain("TutorialText", screen);
        Assert.True(LVL.gate.tutorialDone);
        // the mobile set taps
        Play.fNewProfile("mobile");
        Play.f("press GUI_MainMenu.fPlay", "press GUI_Map_Buttons.fLevelSelect 0", "press GUI_Map_Buttons.fLoadLevel 0");
        screen = Play.f("press Tutorial_Controller.fTutorialStart", "press Tutorial_Controller.fNextSlide", "press Tutorial_Controller.fNextSlide");
        Assert.Contains("TutorialText: Tap the marked cells to paint them.", screen);
        // the board does not zoom during the tutorial
        Assert.DoesNotContain("Griddle_Scaler_Pointer", Play.f("scroll 1"));
        // the second level's tutorial gives a hint from the shop for free
        Play.f("press Griddle_Button_Menu.fShowMenu true", "press Griddle_Button_Menu.fShowToMapWindow true", "press Griddle_Button_Menu.fToMap");
        // the board zooms again once the tutorial's level is left
        Assert.True(Tutorial_Static.enableZoom);
        LVL.gate.LevelOpen[0, 1] = true;
        screen = Play.f("press GUI_Map_Buttons.fLevelSelect 0", "press GUI_Map_Buttons.fLoadLevel 1");
        Assert.Contains("TutorialText: Take a free hint from the shop.", screen);
        screen = Play.f("press Griddle_Button_Menu.fShowShop", "press Shop_ButtonEngine.fSwitch 2", "press Shop_ButtonEngine.fThankYouOk_Click");
        Assert.Contains("money 0 | lives 4/5 | hints 1 0 0", screen);
        Assert.Contains("TutorialText: A hint opens one cell", screen);
        // its zoom slide switches the zoom buttons on: a slide with OK goes on by it, the others once their line is painted
        Host.settle = 0.1f;
        foreach (string step in new[] { "ok", " 2", " 3", "4 ", "5 ", "ok", "1 ", "8 ", "ok" })
            if (step == "ok")
                screen = Play.f("press Tutorial_Controller.fNextSlide");
            else
                foreach (string c in LevelTests.fCells(Griddle.paint, true).Except(LevelTests.fCells(Griddle.paint)))
                    if (step[0] == ' ' ? c.EndsWith(step) : c.StartsWith(step))
                        screen = Play.f("cell " + c);
        Assert.Contains("TutorialText: Zoom in", screen);
        Assert.DoesNotContain("the button is disabled", Play.f("press Griddle_Scaler_Pointer#0.OnPointerUp"));
    }

    [Fact]
    public void ExtraCheatsOnlyInTheEditor()
    {
        Application.isEditor = true;
        try
        {
            Play.fNewProfile();
            string screen = Play.f("press GUI_MainMenu.fPlay", "key Keypad1", "key Keypad4");
            Assert.Contains("Money: 50000", screen);
            Assert.Contains("hints 10 10 10", screen);
            Assert.Contains("Pack0Stars: 9 /9", Play.f("key Keypad2"));
            // F1 lists the keys as OnGUI labels
            Assert.Contains("OnGUI: Numpad 1 - ", Play.f("key F1"));
            Assert.DoesNotContain("OnGUI:", Play.f("key F1"));
            ShopTests.fLevel(0, 0);
            Assert.Contains("| solved", Play.f("key Keypad0"));
            // on mobile OnGUI's C button opens the panel of cheat buttons
            Play.fNewProfile("mobile");
            Assert.Contains("OnGUI: [C] at 35 733", Play.f("press GUI_MainMenu.fPlay"));
            Assert.Contains("money 50000", Play.f("mouse 0 down 35 733", "mouse 0 up", "press Cheats.fAddMoney"));
        }
        finally
        {
            Application.isEditor = false;
        }
        Play.fNewProfile();
        Assert.Contains("Money: 0", Play.f("press GUI_MainMenu.fPlay", "key Keypad1"));
    }

    [Fact]
    public void ExtraAdsAndAnalyticsOnMobile()
    {
        ShopTests.fClearServices();
        Play.fNewProfile("mobile");
        GoogleMobileAds.Api.BannerView[] views = GoogleMobileAds.Api.BannerView.views.ToArray();
        Assert.Equal(new[] { "banner-top", "banner-bottom" }, views.Select(v => v.adUnitId));
        Assert.False(views[0].shown);
        Assert.True(views[1].shown);
        Assert.True(Chartboost.interstitialsShown > 0);
        Assert.True(GoogleAnalyticsV3.sessionActive);
        Play.f("press GUI_MainMenu.fPlay");
        Assert.True(views[0].shown);
        Assert.False(views[1].shown);
        // the menu and the map each report a screen, to both services
        Assert.Equal(2, GoogleAnalyticsV3.screens.Count);
        Assert.Equal(GoogleAnalyticsV3.screens, UnityEngine.Analytics.Analytics.events.Where(e => e.name == "Scene").Select(e => (string)e.data["Level"]));
        // the rewarded video: Chartboost, then Unity Ads when it has none
        Play.f("press GUI_Map_Buttons.fOpenShop", "press Shop_ButtonEngine.fSwitch 12");
        Assert.Equal(1, Chartboost.videosShown);
        Chartboost.appId = null;
        Assert.Contains("ShopMoney: 500", Play.f("press Shop_ButtonEngine.fSwitch 12"));
        Assert.Equal(new[] { "rewardedVideo" }, UnityEngine.Advertisements.Advertisement.shown);
        Play.f("press Shop_ButtonEngine.fSwitch 11");
        fFinish(0, 0);
        Assert.False(views[0].shown);
        Assert.Equal(3, GoogleAnalyticsV3.screens.Count);
        Assert.Equal(new[] { "usedHints", "errors", "playTime", "stars" }, GoogleAnalyticsV3.events.Where(e => e.category == "Levels/Pack_0/Level_0" && e.action == "LevelFinish").Select(e => e.label));
    }

    [Fact]
    public void ExtraTrophyWindowOnceAndCountersKeptAfterRestart()
    {
        Play.fNewProfile();
        LVL.gate.Money = 1000;
        string screen = Play.f("press GUI_MainMenu.fShop", "press Shop_ButtonEngine.fSwitch 2", "press Shop_ButtonEngine.fThankYouOk_Click",
            "press Shop_ButtonEngine.fSwitch 2", "press Shop_ButtonEngine.fThankYouOk_Click");
        Assert.DoesNotContain("Trophy:", screen);
        Assert.Contains("Trophy: Hint shopper", Play.f("press Shop_ButtonEngine.fSwitch 2"));
        screen = Play.f("press Trophies_GUI.fClose", "press Shop_ButtonEngine.fThankYouOk_Click", "press Shop_ButtonEngine.fSwitch 2");
        Assert.DoesNotContain("Trophy:", screen);
        Play.f("quit");
        Play.fStart("premium", false);
        Assert.Equal(4, TrophiesController.trophies[11].amount);
        LVL.gate.Money = 1000;
        Assert.DoesNotContain("Trophy:", Play.f("press GUI_MainMenu.fShop", "press Shop_ButtonEngine.fSwitch 2"));
    }

    [Fact]
    public void ExtraStoryTimingAndEachMiniGameOnce()
    {
        Play.fNewProfile();
        LVL l = LVL.gate;
        l.PackSelect = 1;
        l.LevelSelect = 0;
        Assert.True(l.fDialogueTime());
        l.LevelSelect = 1;
        Assert.False(l.fDialogueTime());
        // the second story waits for the first
        l.PackSelect = 3;
        l.LevelSelect = 2;
        Assert.False(l.fDialogueTime());
        l.Dialogues[0] = true;
        Assert.True(l.fDialogueTime());
        l.Dialogues[1] = true;
        Assert.False(l.fDialogueTime());
        l.PackSelect = 1;
        Assert.False(l.fMiniGameTime());
        // pack 2's mini-game marks its own flag, pack 0's is still to play
        Play.f("press GUI_MainMenu.fPlay");
        l.LevelOpen[2, 0] = l.LevelOpen[2, 2] = true;
        fFinish(2, 2);
        Assert.StartsWith("== MiniGame ==", Play.f("press Trophies_GUI.fClose", "press Griddle_Button_Menu.fNextLevel"));
        Play.f("press MiniGame_MenuPause.fShowRules false");
        fPairs();
        Assert.Equal(new[] { false, true }, l.MiniGame);
        Assert.False(l.fMiniGameTime());
        l.PackSelect = 0;
        Assert.True(l.fMiniGameTime());
    }

    [Fact]
    public void ExtraMusicFadesToHalfItsVolumeAtFinish()
    {
        Play.fNewProfile();
        Play.f("press GUI_MainMenu.fPlay");
        ShopTests.fLevel(0, 0);
        Options.MusicVolume = 0.8f;
        Options.SoundVolume = 0.2f;
        ShopTests.fSolve();
        Play.f("wait 3");
        Assert.InRange(Options.MusicVolume, 0.39f, 0.4f);
        Assert.Equal(Options.MusicVolume, Audio_GriddleMusick.gate.MainTeme.volume);
    }
}
