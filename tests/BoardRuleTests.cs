/*
 * Checks the board's rules through the game's own objects. fPicture writes a 10 × 10 level text
 * into Player.resourceTexts under the path that pack 1 level 1 loads, then opens that level. The
 * tests drive it with Play.f steps (drag, cell, press, wait) and read the results back from
 * Griddle.gate, LVL.gate and the clue highlights. Some tests skip the board and call LVL's
 * progression methods or GriddleSaveLevel.fSave directly with chosen results. xUnit runs Dispose
 * after each test, which removes the written level text and puts Host.settle back to 2, so a test
 * that changes either leaves the next one unaffected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules under a level: clues, line checks, drags and mistakes, the finish, progression and
/// coin drops.
/// </summary>
public class BoardRuleTests : IDisposable
{
    /// <summary>
    /// The file of pack 1 level 1, replaced by the picture below in the tests that need it.
    /// </summary>
    const string level = "Levels/Pack_0/Level_4";

    /// <summary>
    /// Each '#' is a cell of the picture, 27 in all (10 + 4 + 4 + 4 + 4 + 1 by row), which is the
    /// controlCellsCount the clue test expects.
    /// </summary>
    static readonly string[] picture = {
        "##########",
        "##..##....",
        "..........",
        ".###..#...",
        "..........",
        "....##..##",
        "#.###.....",
        "..........",
        "..........",
        ".........#" };

    public void Dispose()
    {
        Player.resourceTexts.Remove(level);
        Host.settle = 2f;
    }

    /// <summary>
    /// Pack 1 level 1 with the picture above (x along each string, y down the list).
    /// </summary>
    static void fPicture(string build)
    {
        // Each cell is keyed as x{x}y{y}. Under UnColor_True a picture cell gets -1 and any other
        // cell 0, so picture[3][1] == '#' gives <x1y3>-1</x1y3>; every cell under UnColor_False
        // gets -1.
        StringBuilder s = new StringBuilder("<gLevel><settings><gird0>10</gird0><gird1>10</gird1><difficulty>1</difficulty></settings><UnColor_True>");
        for (int x = 0; x < 10; x++)
            for (int y = 0; y < 10; y++)
                s.Append("<x" + x + "y" + y + ">" + (picture[y][x] == '#' ? -1 : 0) + "</x" + x + "y" + y + ">");
        s.Append("</UnColor_True><UnColor_False>");
        for (int x = 0; x < 10; x++)
            for (int y = 0; y < 10; y++)
                s.Append("<x" + x + "y" + y + ">-1</x" + x + "y" + y + ">");
        // Stored under the path the opened level reads, so it stands in for that level's file
        // until Dispose removes it.
        Player.resourceTexts[level] = s.Append("</UnColor_False></gLevel>").ToString();
        LevelTests.fOpen(build, 1, 1);
    }

    static bool fLit(int axis, int line, int slot)
    {
        // True while the highlight image of clue slot 'slot' on line 'line' is shown; axis 1 holds
        // the rows and axis 0 the columns, as the clue test's arrays show.
        return GriddleValidation.gate.GNA.animImage[axis][line][slot].enabled;
    }

    [Fact]
    public void BoardRuleCluesCountTheRunsOfEachLineAtTheirStart()
    {
        fPicture("premium");
        int[][][] nums = Griddle.gate.nums;
        // Each line has one slot per cell, holding a run's length where the run starts and 0
        // elsewhere. Row 1 "##..##...." gives 2 at 0 and 2 at 4; column 0 (#, # at y 0-1, # at y
        // 6) gives 2 at 0 and 1 at 6.
        Assert.Equal(new[] { 10, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, nums[1][0]);
        Assert.Equal(new[] { 2, 0, 0, 0, 2, 0, 0, 0, 0, 0 }, nums[1][1]);
        Assert.True(Griddle.gate.fNumNull(1, 0, 2));
        Assert.Equal(new[] { 0, 3, 0, 0, 0, 0, 1, 0, 0, 0 }, nums[1][3]);
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0, 0, 0, 1 }, nums[1][9]);
        Assert.Equal(new[] { 2, 0, 0, 0, 0, 0, 1, 0, 0, 0 }, nums[0][0]);
        Assert.Equal(new[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 1 }, nums[0][9]);
        Assert.Equal(27, Griddle.gate.controlCellsCount);
    }

    [Fact]
    public void BoardRuleDesktopLightsAClueOnceItsRunIsKnown()
    {
        fPicture("premium");
        // row 1 "2 2": a painted 2 in the middle may be either
        Play.f("drag 4 1 5 1");
        Assert.False(fLit(1, 1, 4));
        Play.f("drag 0 1 1 1");
        Assert.True(fLit(1, 1, 0));
        Assert.True(fLit(1, 1, 4));
        // row 5 "2 2": crosses before the first 2 leave it no other place
        Play.f("drag 4 5 5 5");
        Assert.False(fLit(1, 5, 4));
        // A trailing 1 makes the drag cross cells instead of painting them, as the drag test also
        // shows.
        Play.f("drag 0 5 3 5 1");
        Assert.True(fLit(1, 5, 4));
        // Slot 8 is the second run, at x 8-9, which is still unpainted here.
        Assert.False(fLit(1, 5, 8));
        // runs at the far edge
        Play.f("drag 8 5 9 5", "drag 9 9 9 9");
        Assert.True(fLit(1, 5, 8));
        Assert.True(fLit(1, 9, 9));
        // row 3 "3 1": the only 1 is known before the 3
        Play.f("drag 6 3 6 3");
        Assert.True(fLit(1, 3, 6));
        Assert.False(fLit(1, 3, 1));
    }

    [Fact]
    public void BoardRuleMobileLightsALineOnlyWhileItsRunsMatchInOrder()
    {
        fPicture("mobile");
        // row 3 "3 1"
        Play.f("drag 1 3 3 3");
        // On mobile a row lights only as a whole, so the 3 alone does not match "3 1".
        Assert.False(fLit(1, 3, 1));
        Play.f("cell 6 3");
        Assert.True(fLit(1, 3, 1) && fLit(1, 3, 6));
        Play.f("cell 8 3");
        // The extra cell at (8,3) makes the row 3 1 1, so both clues go dark; tapping it again
        // leaves 3 1 and relights them.
        Assert.False(fLit(1, 3, 1) || fLit(1, 3, 6));
        Play.f("cell 8 3");
        Assert.True(fLit(1, 3, 1) && fLit(1, 3, 6));
        // row 6 "1 3" painted as 3 then 1
        Play.f("drag 5 6 7 6", "cell 9 6");
        // Row 6 "#.###....." wants 1 then 3, and the same sizes in the other order do not count.
        Assert.False(fLit(1, 6, 0) || fLit(1, 6, 2));
        // row 1 "2 2" painted elsewhere: the sizes are what counts
        Play.f("drag 2 1 3 1", "drag 6 1 7 1");
        // Row 1 wants 2 2 at x 0 and x 4, but runs at 2-3 and 6-7 still light both slots.
        Assert.True(fLit(1, 1, 0) && fLit(1, 1, 4));
    }

    [Fact]
    public void BoardRuleDragsRunStraightAndMarkEachCellOnce()
    {
        fPicture("premium");
        // a slanted drag runs along its longer side
        Play.f("drag 0 0 9 2");
        Assert.Equal(Enumerable.Range(0, 10).Select(x => x + " 0").OrderBy(c => c), LevelTests.fCells(Griddle.paint).OrderBy(c => c));
        // crossing painted cells changes nothing
        Play.f("drag 0 0 3 0 1");
        Assert.Equal(10, LevelTests.fCells(Griddle.paint).Count);
        Assert.Equal(0, Griddle.gate.errors);
        // backwards along row 1: a wrong cell is crossed and counted
        Play.f("drag 2 1 0 1");
        Assert.Equal(new List<string> { "2 1" }, LevelTests.fCells(Griddle.cross));
        Assert.Equal(1, Griddle.gate.errors);
        // crossing a cell of the picture paints it and counts
        Play.f("drag 4 1 4 1 1", "drag 6 1 9 1 1");
        Assert.Equal(Griddle.paint, Griddle.gate.paintedCells[4, 1]);
        Assert.Equal(5, LevelTests.fCells(Griddle.cross).Count);
        Assert.Equal(2, Griddle.gate.errors);
        Sprite[] marks = Griddle_Errors.gate.ErrorsSprites.Select(i => i.sprite).ToArray();
        Griddle_Errors e = Griddle_Errors.gate;
        // The two mistakes fill the first two of the six mark slots with Cross, and the fail
        // window stays closed.
        Assert.Equal(new[] { e.Cross, e.Cross, e.Enable, e.Disable, e.Disable, e.Disable }, marks);
        Assert.False(Griddle_Button_Menu.gate.failWindow.activeSelf);
    }

    [Fact]
    public void BoardRuleFirstPackRefusesWrongLinesAndLocksAfterFourQuickOnes()
    {
        LevelTests.fFirstLevel("premium");
        // Lowered for this test only; Dispose puts it back to 2.
        Host.settle = 0.1f;
        // (0,4) is to be painted, (0,3) and (0,5) are not
        Play.f("drag 0 3 0 5", "drag 0 3 0 5", "drag 0 3 0 5");
        Assert.Empty(LevelTests.fCells(Griddle.paint));
        Assert.Empty(LevelTests.fCells(Griddle.cross));
        Assert.Equal(0, Griddle.gate.errors);
        Assert.False(GriddleCellController.isPained);
        // The fourth wrong drag sets the lock and shows the pain object.
        Play.f("drag 0 3 0 5");
        Assert.True(GriddleCellController.gate.pain.activeSelf);
        // While locked, even the right cell (0,4) is refused; after two seconds it paints.
        Play.f("drag 0 4 0 4");
        Assert.Empty(LevelTests.fCells(Griddle.paint));
        Play.f("wait 2", "drag 0 4 0 4");
        Assert.False(GriddleCellController.gate.pain.activeSelf);
        Assert.Single(LevelTests.fCells(Griddle.paint));
        // a lock does not outlive its level
        Play.f("drag 0 3 0 5", "drag 0 3 0 5", "drag 0 3 0 5", "drag 0 3 0 5");
        Assert.True(GriddleCellController.isPained);
        Play.f("press Griddle_Button_Menu.fShowMenu true", "press Griddle_Button_Menu.fShowRestartWindow true", "press Griddle_Button_Menu.fRestart");
        Assert.False(GriddleCellController.isPained);
    }

    static void fSave(GriddleSaveLevel save, int errors, int time, int coins)
    {
        // Sets the results a finish reads, then saves as the finish window would; the coins are
        // added to LVL.gate.Money on each call.
        Griddle.gate.errors = errors;
        Griddle.gate.playTime = time;
        Griddle.gate.money = coins;
        save.fSave();
    }

    [Fact]
    public void BoardRuleFinishStarsFollowMistakesAndTheBestTimeIsTheLowest()
    {
        LevelTests.fOpen("premium", 1, 1);
        GriddleSaveLevel save = Griddle_Button_Menu.gate.Finish.GetComponent<GriddleSaveLevel>();
        // Read before any save, so every money check is relative to the profile's starting amount.
        int money = LVL.gate.Money;
        // three mistakes allowed: up to half of them cost one star, more cost two
        fSave(save, 2, 50, 20);
        Assert.Equal(1, LVL.gate.LevelStars[1, 1]);
        Assert.Equal(50, LVL.gate.LevelBestTime[1, 1]);
        Assert.Equal(money + 20, LVL.gate.Money);
        Assert.Equal((money + 20) + "", save.AllMoney.text);
        Assert.True(LVL.gate.LevelOpen[1, 2]);
        fSave(save, 1, 70, 30);
        Assert.Equal(2, LVL.gate.LevelStars[1, 1]);
        // 70 s does not beat 50 s, so the best time stays at 50, shown as m:ss.
        Assert.Equal("0:50", save.BestTime.text);
        fSave(save, 0, 65, 0);
        Assert.Equal(3, LVL.gate.LevelStars[1, 1]);
        // A worse run with 2 errors keeps the 3 stars, so stars only rise, but its 40 s beats 50;
        // the coins total 20 + 30 + 0 + 0 = 50.
        fSave(save, 2, 40, 0);
        Assert.Equal(3, LVL.gate.LevelStars[1, 1]);
        Assert.Equal("0:40", save.BestTime.text);
        Assert.Equal(money + 50, LVL.gate.Money);
    }

    [Fact]
    public void BoardRuleLevelsOpenInTurnAndANewWorldCostsStars()
    {
        Play.fNewProfile();
        LVL l = LVL.gate;
        // as the loader sets it: 4 packs of 3 levels, 2 packs a world, the second world for 12 stars
        l.PackSelect = 3;
        l.fSetLevelWay(1);
        // Pack 3 is the second pack of world 1, so the folder is Pack_1 and the file is Level_(1 *
        // 3 + 1) = Level_4. Pack 1 level 1 gives Pack_0/Level_4 the same way, and pack 3 level 2
        // gives Pack_1/Level_5.
        Assert.Equal("Levels/Pack_1/Level_4", l.LevelWay);
        l.fNextLevel(0, 0);
        Assert.True(l.LevelOpen[0, 1]);
        // Finishing the last level of a pack opens the first level of the next pack.
        l.fNextLevel(0, 2);
        Assert.True(l.LevelOpen[1, 0]);
        // Packs 0 and 1 get 5 × 2 + 1 = 11 stars, one short of the 12 the second world costs.
        for (int i = 0; i < 6; i++)
        {
            l.LevelOpen[i / 3, i % 3] = true;
            l.LevelStars[i / 3, i % 3] = i < 5 ? 2 : 1;
        }
        l.fNextLevel(1, 2);
        l.fNextWorld();
        Assert.False(l.LevelOpen[2, 0]);
        // Raising (1,2) to 2 stars brings the total to 12.
        l.LevelStars[1, 2] = 2;
        // stars won later, by a replay, open the new world too
        l.fNextWorld();
        Assert.True(l.LevelOpen[2, 0]);
        l.LevelOpen[2, 0] = false;
        // With 12 stars, finishing pack 1's last level opens only the first level of pack 2.
        l.fNextLevel(1, 2);
        Assert.True(l.LevelOpen[2, 0]);
        Assert.False(l.LevelOpen[2, 1]);
        // Pack 3 level 2 is the game's last level, so this call has no next level to open and only
        // has to return without an exception.
        l.fNextLevel(3, 2);
    }

    [Fact]
    public void BoardRuleTheGamesLastLevelFinishesAndIsSaved()
    {
        LevelTests.fOpen("premium", 3, 2);
        Assert.Equal("Levels/Pack_1/Level_5", LVL.gate.LevelWay);
        // Play.f returns the screen text after its steps, and "solved" in that text marks the
        // finished board.
        string screen = Play.f(LevelTests.fRuns(0).ToArray());
        Assert.Contains("solved", screen);
        Assert.Equal(3, LVL.gate.LevelStars[3, 2]);
        Play.f("quit");
        Play.fStart("premium", false);
        // After quitting, the new start must read the 3 stars back from the saved profile.
        Assert.Equal(3, LVL.gate.LevelStars[3, 2]);
    }

    [Fact]
    public void BoardRuleSpecialCoinsDropAtThePlannedCounts()
    {
        Griddle.gate.girdSize = new[] { 20, 15 };
        // fSetMoneyMax gives 10 for this 20 × 15 board, and 1 once the 10 × 10 level is opened.
        SpecialMoney.fSetMoneyMax();
        Assert.Equal(10, SpecialMoney.moneyMax);
        LevelTests.fOpen("premium", 1, 1);
        Assert.Equal(1, SpecialMoney.moneyMax);
        int drop = SpecialMoney.dropList[0];
        // With true, fCells lists the cells the picture asks to be painted rather than those
        // painted now, so each tap below paints a right cell.
        List<string> cells = LevelTests.fCells(Griddle.paint, true);
        for (int i = 1; i <= drop + 1; i++)
        {
            Play.f("cell " + cells[i - 1]);
            // Each painted cell pays 5 coins, and the drop-th cell adds 100 once: with drop 3,
            // taps 1 to 4 give 5, 10, 115 and 120.
            Assert.Equal(5 * i + (i >= drop ? 100 : 0), Griddle.gate.money);
        }
        Assert.Equal(1, SpecialMoney.moneyNum);
    }

    [Fact]
    public void BoardRuleHintsTakeTheRowAndTheBlockWithMostLeft()
    {
        fPicture("premium");
        LVL.gate.Hints = new int[] { 0, 1, 1 };
        Play.f("press Griddle_Button_Toltip.fToltipLine");
        Assert.Equal(Enumerable.Range(0, 10).Select(x => x + " 0").OrderBy(c => c), LevelTests.fCells(Griddle.paint).OrderBy(c => c));
        // block (0,0) has 6 cells left, the others 5 or fewer
        Play.f("press Griddle_Button_Toltip.fToltipBlock");
        // In x 0-4, rows 1 and 3 leave (0,1), (1,1), (4,1) and (1,3)-(3,3), the 6 cells of the
        // comment. The hint paints these cells and crosses the block's other cells.
        for (int x = 0; x < 5; x++)
            for (int y = 0; y < 5; y++)
                Assert.Equal(picture[y][x] == '#' ? Griddle.paint : Griddle.cross, Griddle.gate.paintedCells[x, y]);
        // (5,1) is '#' but lies in the next block, so the hint leaves it unmarked.
        Assert.Equal(Griddle.notPaint, Griddle.gate.paintedCells[5, 1]);
    }
}
