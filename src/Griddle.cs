/*
 * Holds the shared state of the current puzzle in one static instance, `gate`: the solution grid,
 * cell colors, the player's marks, clue numbers, input flags and level statistics. The loader
 * resets and fills these fields, and the input, animation and save components read and set them
 * during play. Cells hold one of three values, `paint`, `notPaint` or `cross`. The two count
 * properties rescan the whole grid on every read.
 */
using UnityEngine;
using UnityEngine.UI;

public class Griddle
{
    private const int SECONDS_IN_MINUTE = 60;

    public static readonly Griddle gate = new Griddle();

    /// <summary>
    /// Cell values used in both `controlCells` (the solution) and `paintedCells` (the player's
    /// marks).
    /// </summary>
    public static readonly int paint = -1;
    public static readonly int notPaint = 0;
    public static readonly int cross = 1;

    public Vector2 girdLength;
    public Vector2 girdStartPoint;
    public Vector3 girdScale;
    public int[]  girdSize = new int[2]; 
    public int[]  sectorCount = new int[2];
    public int[,] controlCells; 
    public Color[,] coloredCells;
    public int controlCellsCount; 
    public int difficulty;
    public int[,] paintedCells; 
    public int[,] paintedTrueCells; 
    public GriddleCell[,] cellsScript;
    public int[][][] nums;

    public bool isPaint;
    public bool isTypeCross;
    public int[] startPoint;
    public int[] endPoint; 
    public int[] paintType;
    public Sprite typeCellHover;
    public bool finish;
    public int typePaint;
    public bool onMoved;
    public bool onZoomed;
    public bool isShifted;
    public bool isStartPaint;
    public bool isCellClicked;
    public bool isNumberBoard;
    public int paintedCellsCount
    {
        // Counts painted cells that are also solution cells, but returns 0 as soon as it meets a
        // painted cell the solution leaves empty, so a single wrong paint zeroes the total.
        get
        {
            int count = 0;
            for (int i = 0; i < girdSize[0]; i++)
            {
                for (int j = 0; j < girdSize[1]; j++)
                {
                    if (paintedCells[i, j] == paint)
                    {
                        if (controlCells[i, j] == paint)
                            count++;
                        else
                            return 0;
                    }
                }
            }
            return count;
        }
    }
    public int paintedTrueCellsCount
    {
        // Unlike `paintedCellsCount`, a wrong paint in `paintedTrueCells` is skipped rather than
        // zeroing the result.
        get
        {
            int count = 0;
            for (int i = 0; i < girdSize[0]; i++)
            {
                for (int j = 0; j < girdSize[1]; j++)
                {
                    if (paintedTrueCells[i, j] == paint)
                    {
                        if (controlCells[i, j] == paint)
                            count++;
                    }
                }
            }
            return count;
        }
    }
    public int errors;
    public int money;
    public int usedHints;
    public int playTime;
    
    /// <summary>
    /// True when every entry of clue line `line` on axis `index` is zero or less; `gs` picks which
    /// grid dimension gives the line length.
    /// </summary>
    public bool fNumNull(int index, int gs, int line)
    {
        for (int n = 0; n < girdSize[gs]; n++)
            if (nums[index][line][n] > 0)
                return false;
        return true;
    }
    public string fTimeToString(int seconds)
    {
        // A leading zero is added to single-digit seconds, e.g. 125 gives "2" + ":0" + "5" =
        // "2:05", and 130 gives "2:10".
        string separator = seconds % SECONDS_IN_MINUTE > 9 ? ":" : ":0";
        string time = (seconds / SECONDS_IN_MINUTE) + separator + seconds % SECONDS_IN_MINUTE;
        return time;
    }
}
