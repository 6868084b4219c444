/*
 * Checks every column and then every row against its clues. For each line it finds the painted
 * runs, compares how many runs there are with how many positive clues there are, and then matches
 * the labelled clues to the runs in order. On a match it starts each clue's animation through GNA;
 * on any mismatch it clears every labelled clue on that line. After both passes it calls the
 * finish screen once enough cells are painted.
 */
using UnityEngine;
using UnityEngine.UI;

public class GriddleValidationMobile : IValidation
{
    private GriddleValidation GV;

    private int first;
    private int second;
    private int blockNumber;
    private int[] numbers;
    private int lastCheckedIndex;
    private int lastCheckedIndexR;
    private int count;

    public GriddleValidationMobile(GriddleValidation griddleValidation)
    {
        GV = griddleValidation;
    }

    private void fFinish()
    {
        if (Griddle.gate.paintedCellsCount >= Griddle.gate.controlCellsCount)
        {
            GV.GF.fFinish();
        }
    }

    public void fValidate()
    {
        // k = 0 walks the lines along girdSize[0], which uses nums[0], and k = 1 walks the other
        // axis. position[k] is the line, and position[m] is the cell within it.
        for (int k = 0, m = 1; k < 2; k++, m--)
        {
            int[] position = new int[2];

            while (position[k] < Griddle.gate.girdSize[k])
            {
                int[] length = new int[Griddle.gate.girdSize[m]];
                position[m] = 0;

                // A run's length is stored at the index of its first cell, because each unpainted
                // cell moves l to the next index. For example, the pattern P P _ P gives {2, 0, 0,
                // 1}.
                for (int l = 0; position[m] < Griddle.gate.girdSize[m]; position[m]++)
                {
                    if (Griddle.gate.paintedCells[position[0], position[1]] == Griddle.paint)
                    {
                        length[l]++;
                    }
                    else
                    {
                        l = position[m] + 1;
                    }
                }

                first = k;
                second = position[k];
                numbers = length;
                lastCheckedIndex = 0;

                bool lineMismatch = false;

                int runCount = 0;
                int clueCount = 0;

                for (int i = 0; i < numbers.Length; i++)
                {
                    if (numbers[i] > 0)
                    {
                        runCount++;
                    }

                    if (Griddle.gate.nums[first][second][i] > 0)
                    {
                        clueCount++;
                    }
                }

                // If the number of non-zero runs differs from the number of positive clues, the
                // line cannot match.
                if (runCount != clueCount)
                {
                    lineMismatch = true;
                }

                if (!lineMismatch)
                {
                    position[m] = 0;
                    // Clues and runs are paired in order. With runs {2, 0, 0, 1} and clues 2 then
                    // 1, both clues match.
                    for (; position[m] < Griddle.gate.girdSize[m]; position[m]++)
                    {
                        blockNumber = position[m];
                        if (fValueCorrect())
                        {
                            if (fCanPaint())
                            {
                                fPaint();
                            }
                            else
                            {
                                // Clues already animated earlier in this line get cleared again by
                                // the pass below.
                                lineMismatch = true;
                                break;
                            }
                        }
                    }
                }

                if (lineMismatch)
                {
                    position[m] = 0;
                    for (; position[m] < Griddle.gate.girdSize[m]; position[m]++)
                    {
                        blockNumber = position[m];
                        if (fValueCorrect())
                        {
                            fNotPaint();
                        }
                    }                    
                }

                position[k]++;
            }
        }

        // This runs after both axes, whether or not any line mismatched.
        fFinish();
    }

    private bool fValueCorrect()
    {
        // This is true only for a positive clue that has a label.
        return GV.GNA.animImage[first][second][blockNumber] != null && Griddle.gate.nums[first][second][blockNumber] > 0;
    }

    private bool fCanPaint()
    {

        // The search skips empty slots to the next run and succeeds only if that run equals the
        // clue, then moves lastCheckedIndex past it. It returns false when no run is left.
        for (int i = lastCheckedIndex; i < numbers.Length; i++)
        {
            if (numbers[i] > 0)
            {
                if (numbers[i] == Griddle.gate.nums[first][second][blockNumber])
                {
                    lastCheckedIndex = i + 1;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        return false;
    }

    int fGetPaint(int j)
    {
        if (first == 0)
        {
            return Griddle.gate.paintedCells[second, j];
        } 
        else
        {
            return Griddle.gate.paintedCells[j, second];
        }
    }

    void fPaint()
    {
        GV.GNA.fStartAnimation(first, second, blockNumber);
    }

    void fNotPaint()
    {
        GV.GNA.fClearPaint(first, second, blockNumber);
    }
}
