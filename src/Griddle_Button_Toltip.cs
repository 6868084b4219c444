/*
 * Spends the three hint kinds: a single cell, the line with the most cells left, and the block
 * with the most cells left. Each entry first checks fIsHasHint, which refuses once
 * paintedTrueCellsCount has reached controlCellsCount and opens the buy window when none of that
 * kind is left. It then returns if the level is finished, picks the target cells, and reveals them
 * through fLetsPaintToltip with staggered delays. fUseHint then spends the hint, saves shop and
 * trophy data, refreshes the money and counters and, for line and block hints, revalidates the
 * grid.
 */
using UnityEngine;
using UnityEngine.UI;

public class Griddle_Button_Toltip : MonoBehaviour
{
    /// <summary>
    /// Negative, so the painters skip fShowSprite; the single-cell hint spawns its own effect
    /// instead.
    /// </summary>
    private const float SHOW_TIMEOUT = -1f;

    public GriddleValidation GV;

    public GameObject toltip;
    public Transform toltipPos;

    public Griddle_ShowMoney G_SM;

    /// <summary>
    /// Class fields reused as loop counters by the line and block hints.
    /// </summary>
    private int i;
    private int j;

    /// <summary>
    /// Static flag read by both painters to suppress the special-money visual for a cell painted by
    /// a hint.
    /// </summary>
    public static bool toltiped = false;

    private bool fIsHasHint(int hintType)
    {
        if (Griddle.gate.paintedTrueCellsCount >= Griddle.gate.controlCellsCount)
        {
            return false;
        }

        if (LVL.gate.Hints[hintType] > 0)
        {
            return true;
        }

        Griddle_Button_Menu.gate.fPause(true);
        Griddle_Button_Menu.gate.fShowBuyHintsWindow(true);

        return false;
    }

    private void fUseHint(int hintType)
    {
        LVL.gate.Hints[hintType]--;
        TrophiesController.fUseHints(1);
        ProfilerSaver.fSaveShop();
        ProfilerSaver.fSaveTrophies();

        G_SM.fShowMoney();

        Griddle_Button_Menu.gate.fHintsCount();

        Griddle.gate.usedHints++;

        if (hintType != 0)
        {
            GV.fValidate();
        }
    }

    private void fSpawnToltip(int x, int y)
    {
        // When the cell about to be painted will reach the next dropList threshold, toltiped is
        // set so the painter advances the special-money counter without spawning its visual.
        if ((SpecialMoney.moneyNum < SpecialMoney.moneyMax) && (Griddle.gate.paintedCellsCount + 1 == SpecialMoney.dropList[SpecialMoney.moneyNum]))
        {
            toltiped = true;
        }

        Griddle.gate.typePaint = Griddle.paint;
        Griddle.gate.cellsScript[x, y].fLetsPaintToltip(SHOW_TIMEOUT);
        Instantiate(toltip, toltipPos.position, Quaternion.Euler(0f, 0f, 0f));

        Griddle_SingleToltip.gate.fStart(Griddle.gate.cellsScript[x, y].cellTransform.position, x, y);
    }

    public void fToltipOne()
    {
        if (!fIsHasHint(0))
        {
            return;
        }

        if (Griddle.gate.finish)
        {
            return;
        }

        int x;
        int y;

        // count never changes in the body, so this repeats random draws until it finds an
        // unpainted cell whose control value is paint, then breaks.
        for (int count = Griddle.gate.paintedTrueCellsCount; count < Griddle.gate.controlCellsCount;)
        {
            x = Random.Range(0, Griddle.gate.girdSize[0]);
            y = Random.Range(0, Griddle.gate.girdSize[1]);
            if ((Griddle.gate.paintedCells[x, y] == Griddle.notPaint) && (Griddle.gate.controlCells[x, y] == Griddle.paint))
            {
                fSpawnToltip(x, y);
                break;
            }
        }

        fUseHint(0);
    }

    public void fToltipLine()
    {
        if (!fIsHasHint(1))
        {
            return;
        }

        if (Griddle.gate.finish)
        {
            return;
        }

        int index = 0;

        int[] remaining = new int[Griddle.gate.girdSize[1]];

        for (i = 0; i < Griddle.gate.girdSize[1]; ++i)
        {
            // needed sums nums[1][i] across the row, and remaining[i] becomes needed minus the
            // painted cells at [j, i]. For example, nums totalling 5 with 2 cells painted gives 3.
            int needed = 0;
            for (j = 0; j < Griddle.gate.girdSize[0]; ++j)
            {
                if (Griddle.gate.paintedCells[j, i] == Griddle.paint)
                {
                    ++remaining[i];
                }

                needed += Griddle.gate.nums[1][i][j];
            }

            remaining[i] = needed - remaining[i];
        }

        for (int count = Griddle.gate.paintedTrueCellsCount; count < Griddle.gate.controlCellsCount;)
        {
            index = Random.Range(0, remaining.Length);
            // Random indices are drawn until one holds the maximum, so ties between lines are
            // broken at random.
            if (remaining[index] == Mathf.Max(remaining))
            {
                break;
            }
        }

        float time = 0;
        for (i = 0; i < Griddle.gate.girdSize[0]; ++i)
        {
            // Every cell along the chosen index is revealed, each 0.03 s after the previous one.
            Griddle.gate.cellsScript[i, index].fLetsPaintToltip(time);
            time += 0.03f;
        }

        fUseHint(1);
    }

    public void fToltipBlock()
    {
        if (!fIsHasHint(2))
        {
            return;
        }

        if (Griddle.gate.finish)
        {
            return;
        }

        int x = 0;
        int y = 0;

        // Integer division drops leftover cells: a side of 12 with a block side of 5 gives 2
        // blocks and leaves 2 cells outside any block.
        int[,] remaining = new int[Griddle.gate.girdSize[0] / Const.ROWS_IN_DESK, Griddle.gate.girdSize[1] / Const.ROWS_IN_DESK];

        for (x = 0; x < Griddle.gate.girdSize[0] / Const.ROWS_IN_DESK; ++x)
        {
            for (y = 0; y < Griddle.gate.girdSize[1] / Const.ROWS_IN_DESK; ++y)
            {
                int needed = 0;
                for (i = 0; i < Const.ROWS_IN_DESK; ++i)
                {
                    for (j = 0; j < Const.ROWS_IN_DESK; ++j)
                    {
                        if (Griddle.gate.paintedCells[i + x * Const.ROWS_IN_DESK, j + y * Const.ROWS_IN_DESK] == Griddle.paint)
                        {
                            ++remaining[x, y];
                        }
                        if (Griddle.gate.controlCells[i + x * Const.ROWS_IN_DESK, j + y * Const.ROWS_IN_DESK] == Griddle.paint)
                        {
                            ++needed;
                        }
                    }
                }
                // remaining is the number of control paint cells in the block minus the painted
                // cells in it.
                remaining[x, y] = needed - remaining[x, y];
            }
        }

        // The chosen block is the one with the most cells left; ties are settled at random by the
        // draw loop below.
        int max = 0;
        for (i = 0; i < Griddle.gate.girdSize[0] / Const.ROWS_IN_DESK; ++i)
        {
            for (j = 0; j < Griddle.gate.girdSize[1] / Const.ROWS_IN_DESK; ++j)
            {
                if (remaining[i, j] > max)
                {
                    max = remaining[i, j];
                }
            }
        }

        for (int count = Griddle.gate.paintedTrueCellsCount; count < Griddle.gate.controlCellsCount;)
        {
            x = Random.Range(0, Griddle.gate.girdSize[0] / Const.ROWS_IN_DESK);
            y = Random.Range(0, Griddle.gate.girdSize[1] / Const.ROWS_IN_DESK);
            if (remaining[x, y] == max)
            {
                break;
            }
        }

        float time = 0;
        for (i = 0; i < Const.ROWS_IN_DESK; ++i)
        {
            for (j = 0; j < Const.ROWS_IN_DESK; ++j)
            {
                Griddle.gate.cellsScript[i + x * Const.ROWS_IN_DESK, j + y * Const.ROWS_IN_DESK].fLetsPaintToltip(time);
                // Cells are revealed one by one within the block, 0.02 s apart.
                time += 0.02f;
            }
        }

        fUseHint(2);
    }
}
