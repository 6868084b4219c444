/*
 * Drives the game through Play.f command strings ("press", "drag", "wait", "show", "quit") and
 * checks the returned screen text together with static state such as LVL.gate, Unibiller.purchases
 * and the Chartboost counters. Each test first makes a profile for one build with
 * Play.fNewProfile, then acts through presses, and some restart with Play.fStart(..., false) to
 * see what was saved. fClearServices comes before any test that counts purchases or videos,
 * because those records are static and outlive a test. fLevel enters a level and closes its
 * tutorial, and fSolve drags over every painted run of the level's grid.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The shop, lives and freemium levels, then the rules of purchases, billing and the
/// video reward.
/// </summary>
public class ShopTests
{
    /// <summary>
    /// Clears what the SDK stand-ins recorded and the billing listeners of earlier starts (a new
    /// process in the real game).
    /// </summary>
    internal static void fClearServices()
    {
        // Later tests compare this list with Assert.Equal against an exact one-item array, so
        // entries left over from an earlier test would make them fail.
        Unibiller.purchases.Clear();
        // Every static non-public field whose type is a delegate is set to null, so a handler
        // added by an earlier start cannot still be called on CompletePurchase; fields of other
        // types keep their values.
        foreach (FieldInfo f in typeof(Unibiller).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            if (typeof(Delegate).IsAssignableFrom(f.FieldType))
                f.SetValue(null, null);
        // Both counters are zeroed in one chained assignment, because tests assert exact counts
        // such as 1 or 2.
        ChartboostSDK.Chartboost.videosShown = ChartboostSDK.Chartboost.interstitialsShown = 0;
        UnityEngine.Advertisements.Advertisement.shown.Clear();
        GoogleAnalyticsV3.screens.Clear();
        GoogleAnalyticsV3.events.Clear();
        UnityEngine.Analytics.Analytics.events.Clear();
        GoogleMobileAds.Api.BannerView.views.Clear();
    }

    /// <summary>
    /// From the map into a level; the first level's tutorial is closed.
    /// </summary>
    internal static string fLevel(int pack, int level)
    {
        // Both presses go in one Play.f call, and s is the screen after the last of them: the pack
        // is picked first, then the level index within that pack.
        string s = Play.f("press GUI_Map_Buttons.fLevelSelect " + pack, "press GUI_Map_Buttons.fLoadLevel " + level);
        // The tutorial is closed only when the returned screen lists its close button, and
        // otherwise the level screen is returned as it is, so the helper also works for levels
        // without a tutorial.
        return s.Contains("[Tutorial_Controller.fShowCloseWindow]") ? Play.f("press Tutorial_Controller.fShowCloseWindow", "press Tutorial_Controller.fTutorialClose") : s;
    }

    /// <summary>
    /// Paints the level's picture column by column, as a player drags, and returns the screen.
    /// </summary>
    internal static string fSolve()
    {
        // Stays null when the grid has no painted cell, and then the caller gets null.
        string screen = null;
        Griddle g = Griddle.gate;
        // Runs through columns x and then rows y, and a run starts at a painted cell at y == 0 or
        // below a cell that is not painted.
        for (int x = 0; x < g.girdSize[0]; x++)
            for (int y = 0; y < g.girdSize[1]; y++)
                if (g.controlCells[x, y] == Griddle.paint && (y == 0 || g.controlCells[x, y - 1] != Griddle.paint))
                {
                    // end moves down while the next cell is painted, so a column painted at rows
                    // 2, 3, 4 and 6 gives the drags 2..4 and 6..6.
                    int end = y;
                    while (end + 1 < g.girdSize[1] && g.controlCells[x, end + 1] == Griddle.paint)
                        end++;
                    // Each run becomes one drag, and only the screen after the last drag is kept.
                    screen = Play.f("drag " + x + " " + y + " " + x + " " + end);
                }
        return screen;
    }

    [Fact]
    public void ShopSellsForCoinsAndKeepsItAfterRestart()
    {
        Play.fNewProfile();
        Play.f("press GUI_MainMenu.fPlay");
        // 400 coins are set directly: item 2 costs 100 (400 to 300) and adds to the first hint
        // count, item 4 costs the remaining 300, and item 3 then fails.
        LVL.gate.Money = 400;
        string screen = Play.f("press GUI_Map_Buttons.fOpenShop", "press Shop_ButtonEngine.fSwitch 2");
        Assert.Contains("ShopMoney: 300", screen);
        Assert.Contains("[Shop_ButtonEngine.fThankYouOk_Click]", screen);
        Assert.Contains("hints 1 0 0", screen);
        screen = Play.f("press Shop_ButtonEngine.fThankYouOk_Click", "press Shop_ButtonEngine.fSwitch 4");
        Assert.Contains("ShopMoney: 0", screen);
        screen = Play.f("press Shop_ButtonEngine.fThankYouOk_Click", "press Shop_ButtonEngine.fSwitch 3");
        Assert.Contains("NoMoneyText: Not enough coins.", screen);
        // Item 4 raised the third hint count, and the refused item 3 left both money and hints
        // unchanged.
        Assert.Contains("money 0 | lives 5/5 | hints 1 0 1", screen);
        // Item 11 closes the shop: its text is gone and the map shows the spent money.
        screen = Play.f("press Shop_ButtonEngine.fNoMoneyOk_Click", "press Shop_ButtonEngine.fSwitch 11");
        Assert.DoesNotContain("ShopText", screen);
        Assert.Contains("Money: 0", screen);
        Play.f("quit");
        // false starts without a new profile, so the bought hints must come from the save.
        Play.fStart("premium", false);
        Assert.Contains("hints 1 0 1", Play.f("press GUI_MainMenu.fPlay"));
    }

    [Fact]
    public void ShopLivesLostOnQuitRestartAndFailThenRefilled()
    {
        Play.fNewProfile("freemium");
        Play.f("press GUI_MainMenu.fPlay");
        // Opens levels 0 and 1 of pack 1 directly, so fLevel(1, 1) can enter without playing the
        // earlier level.
        LVL.gate.LevelOpen[1, 0] = LVL.gate.LevelOpen[1, 1] = true;
        fLevel(1, 1);
        // Leaving a level through the menu costs a life, 5 to 4, and the refill timer starts near
        // 30 minutes; only the "29:5" prefix is checked because the seconds keep ticking.
        string screen = Play.f("press Griddle_Button_Menu.fShowMenu true", "press Griddle_Button_Menu.fShowToMapWindow true", "press Griddle_Button_Menu.fToMap");
        Assert.StartsWith("== Map ==", screen);
        Assert.Contains("Lives: 4\nNextLife: 29:5", screen);
        fLevel(1, 1);
        // A restart through the menu also costs a life, 4 to 3.
        Play.f("press Griddle_Button_Menu.fShowMenu true", "press Griddle_Button_Menu.fShowRestartWindow true", "press Griddle_Button_Menu.fRestart");
        Assert.Equal(3, LVL.gate.Lifes);
        // three wrong cells: the fail window, one life less
        int n = 0;
        // i walks the cells row by row on a 10-wide grid, x = i % 10 and y = i / 10, skips painted
        // cells and drags exactly one wrong cell each time, until three are done.
        for (int i = 0; n < 3; i++)
            if (Griddle.gate.controlCells[i % 10, i / 10] != Griddle.paint)
            {
                screen = Play.f("drag " + i % 10 + " " + i / 10 + " " + i % 10 + " " + i / 10);
                n++;
            }
        Assert.Contains("FailText: Too many mistakes!", screen);
        Assert.Contains("Lives: 2", screen);
        // the next life is due: the timer brings one back, and only one
        LVL.gate.NewLife = DateTime.Now.AddSeconds(-1);
        screen = Play.f("wait 1");
        Assert.Contains("Lives: 3\nNextLife: 29:5", screen);
        Play.f("press Griddle_Button_Menu.fToMapAfterFail");
        // Three more exits to the map take the lives from 3 to 0.
        for (int i = 0; i < 3; i++)
        {
            fLevel(1, 1);
            Play.f("press Griddle_Button_Menu.fShowMenu true", "press Griddle_Button_Menu.fShowToMapWindow true", "press Griddle_Button_Menu.fToMap");
        }
        screen = Play.f("press GUI_Map_Buttons.fLevelSelect 1", "press GUI_Map_Buttons.fLoadLevel 1");
        Assert.StartsWith("== Map ==", screen);
        // With no lives the level does not load: the map stays and shows the no-lives window.
        Assert.Contains("NoLifesText: No lives left.", screen);
        Assert.Contains("lives 0/5", screen);
    }

    [Fact]
    public void ShopFreemiumLevelOpenedByVideoAllByPurchase()
    {
        // Cleared first, because the test counts one video and one exact purchase.
        fClearServices();
        Play.fNewProfile("mobile");
        Play.f("press GUI_MainMenu.fPlay");
        // In the mobile build, opened levels of pack 2 that are not bought still show the locked
        // window.
        LVL.gate.LevelOpen[2, 0] = LVL.gate.LevelOpen[2, 1] = true;
        string screen = Play.f("press GUI_Map_Buttons.fLevelSelect 2", "press GUI_Map_Buttons.fLoadLevel 0");
        Assert.Contains("FreeLevelsText: This level is locked.", screen);
        // One video buys only the chosen level: [2, 0] is bought, [2, 1] is not.
        screen = Play.f("press GUI_Map_FreeWorld.fBuyLevel");
        Assert.DoesNotContain("FreeLevelsText", screen);
        Assert.Equal(1, ChartboostSDK.Chartboost.videosShown);
        Assert.True(LVL.gate.LevelBuyed[2, 0]);
        Assert.False(LVL.gate.LevelBuyed[2, 1]);
        // billing ends unpaid: the window stays until the purchase completes
        screen = Play.f("press GUI_Map_Buttons.fLoadLevel 1", "press GUI_Map_FreeWorld.fBuyAll");
        Assert.Equal(new[] { "u_all_levels" }, Unibiller.purchases);
        Assert.Contains("FreeLevelsText", screen);
        // The purchase is completed from the test, and "show" draws the screen again;
        // LevelBuyed[3, 2] then shows that levels of another pack were bought too.
        Unibiller.CompletePurchase("u_all_levels");
        Assert.DoesNotContain("FreeLevelsText", Play.f("show"));
        Assert.True(LVL.gate.LevelBuyed[3, 2]);
        Assert.StartsWith("== Griddle ==", Play.f("press GUI_Map_Buttons.fLoadLevel 1"));
    }

    [Fact]
    public void ShopRulesOfLivesMistakesAndWindows()
    {
        Play.fNewProfile("freemium");
        Play.f("press GUI_MainMenu.fPlay");
        LVL.gate.Money = 1000;
        fLevel(0, 0);
        // With full lives the shop opened from a level offers no LIFE item.
        string screen = Play.f("press Griddle_Button_Menu.fShowShop");
        Assert.DoesNotContain("LIFE", screen);
        // lives lost in the level: the same shop offers them
        Play.f("press Shop_ButtonEngine.fSwitch 11");
        LVL.gate.Lifes = 3;
        LVL.gate.NewLife = DateTime.Now.AddMinutes(30);
        // Opening the shop from a level pauses the game, and with 3 lives LIFE costs 100.
        screen = Play.f("press Griddle_Button_Menu.fShowShop");
        Assert.True(Status.onPause);
        Assert.Contains("LIFE: 100\n", screen);
        // a second press while the thank-you window is open buys nothing
        screen = Play.f("press Shop_ButtonEngine.fSwitch 0", "press Shop_ButtonEngine.fSwitch 0");
        Assert.Contains("money 900 | lives 4/5", screen);
        // Item 1 costs 400 and fills lives to 5 (1000 - 100 - 400 = 500), awards the trophy and
        // takes the LIFE item away, since lives are full.
        screen = Play.f("press Shop_ButtonEngine.fThankYouOk_Click", "press Shop_ButtonEngine.fSwitch 1");
        Assert.Contains("money 500 | lives 5/5", screen);
        Assert.Contains("Trophy: Full of life", screen);
        Assert.DoesNotContain("LIFE", screen);
        // a mistakes pack sets the count; packs not above it go
        screen = Play.f("press Trophies_GUI.fClose", "press Shop_ButtonEngine.fThankYouOk_Click", "press Shop_ButtonEngine.fSwitch 6");
        Assert.Contains("money 250 | lives 5/5 | hints 0 0 0 | mistakes 5", screen);
        Assert.DoesNotContain("MISTAKES_0", screen);
        Assert.DoesNotContain("MISTAKES_1", screen);
        Assert.Contains("MISTAKES_2: 350", screen);
        screen = Play.f("press Shop_ButtonEngine.fThankYouOk_Click", "press Shop_ButtonEngine.fSwitch 11");
        Assert.DoesNotContain("ShopText", screen);
        // Closing the shop with item 11 lifts the pause set when it opened.
        Assert.False(Status.onPause);
    }

    [Fact]
    public void ShopGoldThroughBillingEndsUnpaid()
    {
        fClearServices();
        Play.fNewProfile("mobile");
        // On mobile, gold item 10 goes to billing as "u_gold_3" and gives no coins and no
        // thank-you window until the purchase completes.
        string screen = Play.f("press GUI_MainMenu.fShop", "press Shop_ButtonEngine.fSwitch 10");
        Assert.Equal(new[] { "u_gold_3" }, Unibiller.purchases);
        Assert.Contains("ShopMoney: 0", screen);
        Assert.DoesNotContain("fThankYouOk_Click", screen);
        // Completing a different product id adds no money.
        Unibiller.CompletePurchase("u_other");
        Assert.Equal(0, LVL.gate.Money);
        Unibiller.CompletePurchase("u_gold_3");
        // After the matching completion, "show" draws the screen again with 10000 coins and the
        // thank-you window.
        screen = Play.f("show");
        Assert.Contains("ShopMoney: 10000", screen);
        Assert.Contains("[Shop_ButtonEngine.fThankYouOk_Click]", screen);
    }

    [Fact]
    public void ShopVideoGivesCoinsOnMobileOnly()
    {
        fClearServices();
        Play.fNewProfile("mobile");
        // Each press of item 12 plays one video (two counted) and adds coins, 500 in all, without
        // a thank-you window.
        string screen = Play.f("press GUI_MainMenu.fShop", "press Shop_ButtonEngine.fSwitch 12", "press Shop_ButtonEngine.fSwitch 12");
        Assert.Equal(2, ChartboostSDK.Chartboost.videosShown);
        Assert.Contains("ShopMoney: 500", screen);
        Assert.DoesNotContain("fThankYouOk_Click", screen);
        Play.f("quit");
        Play.fStart("mobile", false);
        // The video coins were saved and come back after the restart.
        Assert.Equal(500, LVL.gate.Money);
        // the desktop build with lives offers the free coins, but has no video to show
        Play.fNewProfile("freemium");
        screen = Play.f("press GUI_MainMenu.fShop", "press Shop_ButtonEngine.fSwitch 12");
        Assert.Contains("ShopMoney: 0", screen);
    }
}
