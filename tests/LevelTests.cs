/*
 * Plays levels through Play's typed lines and checks the shared game state (LVL.gate,
 * Griddle.gate, Status) after each step. fOpen and fFirstLevel put a new profile inside a level.
 * fRuns and fCells read the loaded board, so tests build "drag" and "cell" lines from the solution
 * instead of fixed coordinates, and fAllRight compares the marks with it. Each test starts in a
 * new temporary folder, so coins, hints and open levels do not carry over between tests;
 * fStart(build, false) keeps the folder and so checks what was saved.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Playing a level, its hints and its menu, through the example's scenes.
/// </summary>
public class LevelTests
{
    /// <summary>
    /// A new profile on the map, then that level of the pack, opened and saved as if the levels
    /// before it were played.
    /// </summary>
    public static string fOpen(string build, int pack, int level)
    {
        Play.fNewProfile(build);
        Play.f("press GUI_MainMenu.fPlay");
        // Packs before the given one are opened in full, and the given pack is opened up to and
        // including level; packs after it are not touched. With pack 1, level 1, every level of
        // pack 0 and levels 0 and 1 of pack 1 become true, and the rest of pack 1 false.
        for (int p = 0; p <= pack; p++)
            for (int l = 0; l < LVL.gate.LevelsInPack; l++)
                LVL.gate.LevelOpen[p, l] = p < pack || l <= level;
        // The flags are written to the profile before the level select is pressed, so a later
        // start in the same folder reads them back.
        ProfilerSaver.fSaveLevels();
        ProfilerSaver.fSaveFile();
        return Play.f("press GUI_Map_Buttons.fLevelSelect " + pack, "press GUI_Map_Buttons.fLoadLevel " + level);
    }

    /// <summary>
    /// The drags that paint each run of the solution along rows (axis 1) or columns (axis 0),
    /// longest first.
    /// </summary>
    public static List<string> fRuns(int axis)
    {
        Griddle g = Griddle.gate;
        List<KeyValuePair<int, string>> runs = new List<KeyValuePair<int, string>>();
        // Each entry is read as the length of a run that starts at cell n, and entries of 0 add
        // nothing. On axis 0 the line is x and the run goes along y: a run of 5 at x 3 that starts
        // at y 1 gives "drag 3 1 3 5". On axis 1 the two coordinates swap places.
        for (int line = 0; line < g.girdSize[axis]; line++)
            for (int n = 0; n < g.girdSize[1 - axis]; n++)
            {
                int len = g.nums[axis][line][n];
                if (len > 0)
                    runs.Add(new KeyValuePair<int, string>(len, axis == 0 ? "drag " + line + " " + n + " " + line + " " + (n + len - 1) : "drag " + n + " " + line + " " + (n + len - 1) + " " + line));
            }
        // OrderByDescending is stable, so runs of equal length keep the scan order, by line and
        // then by position. Tests use [0] as the longest run and Take(3) as the three longest.
        return runs.OrderByDescending(r => r.Key).Select(r => r.Value).ToList();
    }

    /// <summary>
    /// The cells that hold this mark, or that the solution holds (solution true), as "x y".
    /// </summary>
    public static List<string> fCells(int mark, bool solution = false)
    {
        List<string> cells = new List<string>();
        // x is the outer loop, so entries are ordered by x and then by y. Tests compare whole
        // lists with Assert.Equal and rely on both calls giving this same order.
        for (int x = 0; x < Griddle.gate.girdSize[0]; x++)
            for (int y = 0; y < Griddle.gate.girdSize[1]; y++)
                if ((solution ? Griddle.gate.controlCells[x, y] : Griddle.gate.paintedCells[x, y]) == mark)
                    cells.Add(x + " " + y);
        return cells;
    }

    /// <summary>
    /// True when every cell marked on the board holds the solution's mark.
    /// </summary>
    static bool fAllRight()
    {
        // Every painted cell must be in the picture, and no crossed cell may be. Cells that the
        // picture needs but that are still empty don't make this false, so an empty board passes.
        List<string> picture = fCells(Griddle.paint, true);
        return fCells(Griddle.paint).All(picture.Contains) && !fCells(Griddle.cross).Any(picture.Contains);
    }

    /// <summary>
    /// The fourteen drags that solve Pack_0/Level_0. Their lengths add up to 68 cells
    /// (1+1+7+8+5+3+10+10+5+1+8+7+1+1), the controlCellsCount that the first test checks.
    /// </summary>
    static readonly string[] firstLevel = { "drag 0 4 0 4", "drag 0 9 0 9", "drag 1 3 1 9", "drag 2 2 2 9", "drag 3 1 3 5", "drag 3 7 3 9", "drag 4 0 4 9", "drag 5 0 5 9", "drag 6 1 6 5", "drag 6 9 6 9", "drag 7 2 7 9", "drag 8 3 8 9", "drag 9 4 9 4", "drag 9 9 9 9" };

    /// <summary>
    /// The README's first level (Pack_0/Level_0) on a new profile, its tutorial closed.
    /// </summary>
    public static string fFirstLevel(string build)
    {
        Play.fNewProfile(build);
        return Play.f("press GUI_MainMenu.fPlay", "press GUI_Map_Buttons.fLevelSelect 0", "press GUI_Map_Buttons.fLoadLevel 0",
            "press Tutorial_Controller.fShowCloseWindow", "press Tutorial_Controller.fTutorialClose");
    }

    [Fact]
    public void LevelSolvedByDragsGivesStarsCoinsAndBestTime()
    {
        string screen = fFirstLevel("premium");
        Assert.Contains("2 2 2  6   .  .  .", screen);
        Assert.Equal(68, Griddle.gate.controlCellsCount);
        screen = Play.f(firstLevel.Take(2).ToArray());
        Assert.Contains("1*", screen);
        // the finish button is not shown yet, so it cannot be pressed
        Assert.StartsWith("no button on the screen makes that call", Play.f("press Griddle_Button_Menu.fShowFinish"));
        screen = Play.f(firstLevel.Skip(2).ToArray());
        Assert.Contains("| errors 0 | coins 440 | solved", screen);
        int time = Griddle.gate.playTime;
        Assert.True(time > 0);
        // one special coin on a 10x10 board, 5 for each cell
        Assert.Equal(68 * 5 + 100, LVL.gate.Money);
        // Three seconds later the play time is unchanged, so the timer stops once the level is
        // solved. The finish window then shows that frozen time as the best time.
        screen = Play.f("wait 3", "press Griddle_Button_Menu.fShowFinish", "press Trophies_GUI.fClose");
        Assert.Equal(time, Griddle.gate.playTime);
        Assert.Contains("Stars: 3", screen);
        Assert.Contains("BestTime: " + Griddle.gate.fTimeToString(time), screen);
        Assert.True(LVL.gate.LevelOpen[0, 1]);
        screen = Play.f("press Griddle_Button_Menu.fNextLevel");
        Assert.StartsWith("== Griddle ==", screen);
        Assert.Equal("Levels/Pack_0/Level_1", LVL.gate.LevelWay);
        // Quitting and starting again in the same folder checks that the stars, the best time and
        // the coins were saved with the profile.
        Play.f("quit");
        Play.fStart("premium", false);
        Assert.Equal(3, LVL.gate.LevelStars[0, 0]);
        Assert.Equal(time, LVL.gate.LevelBestTime[0, 0]);
        Assert.Equal(440, LVL.gate.Money);
    }

    [Fact]
    public void LevelMobileTapsCycleTheMarkAndAWrongPaintHoldsTheFinish()
    {
        fFirstLevel("mobile");
        // the paint/cross clicker leaves taps working
        Play.f("press Griddle_Button_Menu.fSwitchPaintType + Griddle_Clicker_Thumb.fSwitchThumb", "cell 0 0");
        // (0,0) is not in this picture, so the first tap paints it wrongly and counts one error.
        Assert.Equal(Griddle.paint, Griddle.gate.paintedCells[0, 0]);
        Assert.Equal(1, Griddle.gate.errors);
        // Taps cycle through paint, cross and empty: one more tap gives a cross, and two more come
        // back to paint.
        Play.f("cell 0 0");
        Assert.Equal(Griddle.cross, Griddle.gate.paintedCells[0, 0]);
        Play.f("cell 0 0", "cell 0 0");
        Assert.Equal(Griddle.paint, Griddle.gate.paintedCells[0, 0]);
        // a stroke from a painted cell crosses, a cell of the picture too, for no coins; the next one clears
        Play.f("drag 0 0 4 0");
        Assert.Equal(Griddle.cross, Griddle.gate.paintedCells[4, 0]);
        Assert.Equal(0, Griddle.gate.money);
        // The second stroke clears the crosses, and the tap then paints (0,0) again from empty.
        Play.f("drag 0 0 4 0", "cell 0 0");
        // firstLevel paints the whole picture, but the wrong paint at (0,0) keeps the level
        // unfinished. One more tap turns it into a cross, and the level is solved.
        Play.f(firstLevel);
        Assert.False(Griddle.gate.finish);
        string screen = Play.f("cell 0 0");
        Assert.Contains("| coins 440 | solved", screen);
        screen = Play.f("wait 3", "press Griddle_Button_Menu.fShowFinish", "press Trophies_GUI.fClose");
        // mistakes cost no stars on mobile
        Assert.Contains("Stars: 3", screen);
    }

    [Fact]
    public void LevelMistakesUpToTheLimitOpenTheFailWindow()
    {
        fOpen("premium", 1, 1);
        List<string> wrong = fCells(Griddle.notPaint, true);
        string screen = Play.f("cell " + wrong[0], "cell " + wrong[1]);
        Assert.Equal(2, Griddle.gate.errors);
        Assert.Equal(Griddle_Errors.gate.Cross, Griddle_Errors.gate.ErrorsSprites[1].sprite);
        Assert.DoesNotContain("Too many mistakes", screen);
        // The third mistake reaches the limit, so the fail window opens and the game pauses.
        screen = Play.f("cell " + wrong[2]);
        Assert.Contains("FailText: Too many mistakes! Try again.", screen);
        Assert.True(Status.onPause);
        Play.f("press Griddle_Button_Menu.fRestartAfterFail");
        Assert.Equal(0, Griddle.gate.errors);
        Assert.Empty(fCells(Griddle.cross));
        Assert.False(Status.onPause);
    }

    [Fact]
    public void LevelBonusBarFilledByLongStrokesGivesACellHint()
    {
        fOpen("premium", 1, 1);
        string screen = null;
        foreach (string run in fRuns(1).Take(3))
            screen = Play.f(run);
        Assert.Equal(1, LVL.gate.Hints[0]);
        Assert.Contains("CellHints: 1", screen);
        // with the bar's floor at half, a row of 10 fills it; what is left over drains to the floor, not below
        fOpen("premium", 1, 1);
        Griddle_Bonus.gate.bonusMinValue = 0.5f;
        Play.f(fRuns(1)[0], "wait 3");
        Assert.Equal(1, LVL.gate.Hints[0]);
        Assert.InRange(Griddle_Bonus.gate.BonusBar.fillAmount, 0.49f, 0.51f);
    }

    [Fact]
    public void LevelHintsMarkACellARowAndABlock()
    {
        fOpen("premium", 1, 1);
        string screen = Play.f("press Griddle_Button_Toltip.fToltipOne");
        Assert.Contains("No hints left", screen);
        Assert.Empty(fCells(Griddle.paint));
        // the window's close button also lifts the pause
        Play.f("press Griddle_Button_Menu.fShowBuyHintsWindow false + Griddle_Button_Menu.fPause false");
        // Set in memory to one hint of each kind; Hints[0] is the count that the cell hint uses.
        LVL.gate.Hints = new int[] { 1, 1, 1 };
        Play.f("press Griddle_Button_Toltip.fToltipOne");
        Assert.Single(fCells(Griddle.paint));
        Assert.Equal(0, LVL.gate.Hints[0]);
        Play.f("press Griddle_Button_Toltip.fToltipLine");
        // Some row y has all ten cells marked, with paint or with a cross. The ranges assume a 10
        // by 10 board.
        Assert.Contains(Enumerable.Range(0, 10), y => Enumerable.Range(0, 10).All(x => Griddle.gate.paintedCells[x, y] != Griddle.notPaint));
        Play.f("press Griddle_Button_Toltip.fToltipBlock");
        // b picks one of four 5x5 blocks, with x = b / 2 * 5 + i % 5 and y = b % 2 * 5 + i / 5.
        // For b = 1 that covers x 0..4 and y 5..9; for b = 2 it covers x 5..9 and y 0..4.
        Assert.Contains(Enumerable.Range(0, 4), b => Enumerable.Range(0, 25).All(i => Griddle.gate.paintedCells[b / 2 * 5 + i % 5, b % 2 * 5 + i / 5] != Griddle.notPaint));
        Assert.True(fAllRight());
        Assert.Equal(3, Griddle.gate.usedHints);
    }

    [Fact]
    public void LevelMenuPausesSwitchesButtonsCancelsAndRestarts()
    {
        fOpen("premium", 1, 1);
        string run = fRuns(0)[0], wrong = fCells(Griddle.notPaint, true)[0];
        string screen = Play.f("press Griddle_Button_Menu.fShowMenu true");
        Assert.Contains("MenuPauseText: Pause", screen);
        int time = Griddle.gate.playTime;
        Play.f("wait 3", run);
        Assert.Equal(time, Griddle.gate.playTime);
        Assert.Empty(fCells(Griddle.paint));
        Play.f("press Griddle_Button_Menu.fShowMenu false");
        // both buttons held drop the line
        string[] w = run.Split(' ');
        // w[1] w[2] and w[3] w[4] are the two ends of the run. Button 0 is held from one end to
        // the other while button 1 is pressed and released.
        Play.f("cell " + w[1] + " " + w[2] + " 0 down", "cell " + w[3] + " " + w[4] + " 0 down", "mouse 1 down", "mouse 1 up", "mouse 0 up");
        Assert.Empty(fCells(Griddle.paint));
        // After the switch, a drag with button 1 paints and a tap with button 0 crosses. Crossing
        // a cell that the picture leaves empty counts no error.
        Play.f("press Griddle_Button_Menu.fSwitchPaintType", run + " 1", "cell " + wrong + " 0");
        // A column run keeps x, so its length is y2 - y1 + 1; "drag 3 1 3 5" gives 5.
        Assert.Equal(int.Parse(w[4]) - int.Parse(w[2]) + 1, fCells(Griddle.paint).Count);
        Assert.Equal(new List<string> { wrong }, fCells(Griddle.cross));
        Assert.Equal(0, Griddle.gate.errors);
        Play.f("press Griddle_Button_Menu.fShowMenu true", "press Griddle_Button_Menu.fShowRestartWindow true", "press Griddle_Button_Menu.fRestart");
        Assert.Empty(fCells(Griddle.paint));
        Assert.Empty(fCells(Griddle.cross));
        Assert.False(Status.onPause);
    }

    [Fact]
    public void LevelToTheMapKeepsTheProgressAndResumesIt()
    {
        fOpen("premium", 1, 1);
        Play.f(fRuns(0)[0], "cell " + fCells(Griddle.notPaint, true)[0]);
        List<string> painted = fCells(Griddle.paint), crossed = fCells(Griddle.cross);
        int time = Griddle.gate.playTime, money = Griddle.gate.money;
        // Cloned so that the snapshot stays fixed if the game changes the static array in place.
        int[] drops = (int[])SpecialMoney.dropList.Clone();
        string screen = Play.f("press Griddle_Button_Menu.fShowMenu true", "press Griddle_Button_Menu.fShowToMapWindow true", "press Griddle_Button_Menu.fToMap");
        Assert.StartsWith("== Map ==", screen);
        Play.f("quit");
        Play.fStart("premium", false);
        // After a restart in the same folder, reopening the same level must show the same marks,
        // errors, coins and drops.
        Play.f("press GUI_MainMenu.fPlay", "press GUI_Map_Buttons.fLevelSelect 1", "press GUI_Map_Buttons.fLoadLevel 1");
        Assert.Equal(painted, fCells(Griddle.paint));
        Assert.Equal(crossed, fCells(Griddle.cross));
        Assert.Equal(1, Griddle.gate.errors);
        Assert.Equal(money, Griddle.gate.money);
        Assert.True(Griddle.gate.playTime >= time);
        Assert.Equal(drops, SpecialMoney.dropList);
    }
}
