/*
 * Turns a press, drag and release over the puzzle grid into a straight line of cells, numbering
 * them and showing hover sprites on each frame it is built, and painting or crossing each cell
 * with a staggered reveal on the frame the paint button is released. Update watches the shared
 * Griddle.gate flags. A release after painting has started runs fEndPaint, which builds the line,
 * clears both flags, then validates and refreshes the money display, while holding both buttons
 * cancels. On desktop, during the tutorial or in pack 0, a line containing a wrong unpainted cell
 * is rejected whole, and more than three rejections with no successful paint and no two-second gap
 * lock input through the static isPained.
 */
using UnityEngine;

public class GriddleCellController : MonoBehaviour
{
    private const float INCREMENT_TIMEOUT = 0.07f;
    private const int MAX_CLICKS = 3;
    private const float RESET_TIME = 2f;
    private const float PAIN_TIME = 2f;


    public GriddleValidation GV;
    public Griddle_Desc GD;
    public Griddle_ShowMoney G_SM;
    public GriddleNumberAnimation GNA;

    /// <summary>
    /// Static handle set in Awake to the most recently awakened controller, so other scripts can
    /// reach it.
    /// </summary>
    public static GriddleCellController gate = null;
    public GameObject pain;

    /// <summary>
    /// While true, Update returns at once, so no line can be finished or cancelled; ClearClicks
    /// resets it.
    /// </summary>
    public static bool isPained;
    /// <summary>
    /// Reveal delay handed to the next painted cell; reset to zero for each line and grown by
    /// INCREMENT_TIMEOUT after each paint.
    /// </summary>
    private float timeout;
    /// <summary>
    /// Set once a line is rejected so the remaining cells of that same line are turned away without
    /// counting a second error; reset at the start of fEndPointType.
    /// </summary>
    private bool err;
    /// <summary>
    /// Rejected lines since the last successful paint or ClearClicks; going above MAX_CLICKS starts
    /// the pain lock.
    /// </summary>
    private int clicks = 0;
    private int[] index = new int[] { 0, 0 };
    /// <summary>
    /// Axis roles of the current line: vector[0] is the axis held fixed and vector[1] the one that
    /// varies.
    /// </summary>
    private int[] vector = new int[] { 0, 1 };

    void Awake()
    {
        gate = this;
        // the lock does not outlive the level whose ClearClicks would have lifted it
        isPained = false;
    }

    void Update()
    {
        if (isPained)
        {
            return;
        }

        if (!Status.onPause && Griddle.gate.isPaint && fMouseUp() && Griddle.gate.isStartPaint)
        {
            fEndPaint();
        }

        // Holding both buttons during a paint drops the preview without changing any cell.
        if (Griddle.gate.isPaint && Input.GetMouseButton(0) && Input.GetMouseButton(1))
        {
            fCancelPaint();
        }
    }

    private bool fMouseUp()
    {
        return (Input.GetMouseButtonUp(0) || (!Status.isMobile && Input.GetMouseButtonUp(1)));
    }

    public void fEndPaint()
    {
        fEndPointType();

        Griddle.gate.isPaint = false;
        Griddle.gate.isStartPaint = false;

        GV.fValidate();
        G_SM.fShowMoney();

        if (Status.isMobile)
        {
            fHideAllShadow();
        }
    }

    public void fCancelPaint()
    {
        Griddle.gate.isPaint = false;
        Griddle.gate.isStartPaint = false;

        fClearAll();

        if (Status.isMobile)
        {
            fHideAllShadow();
        }
    }

    public void fEndPointType()
    {
        fClearAll();

        err = false;
        if (Status.isMobile)
        {
            // On mobile the mode comes from the start cell's current state, cycled: empty becomes
            // paint, paint becomes cross, and cross becomes empty.
            Griddle.gate.typePaint = Griddle.gate.paintedCells[Griddle.gate.startPoint[0], Griddle.gate.startPoint[1]];
            if (Griddle.gate.typePaint == Griddle.notPaint)
            {
                Griddle.gate.typePaint = Griddle.paint;
            }
            else if (Griddle.gate.typePaint == Griddle.paint)
            {
                Griddle.gate.typePaint = Griddle.cross;
            }
            else if (Griddle.gate.typePaint == Griddle.cross)
            {
                Griddle.gate.typePaint = Griddle.notPaint;
            }
        }

        // The axis with the larger spread varies. For example, start (2,3) and end (6,4) give 4 >
        // 1, so axis 0 runs from 2 to 6 with axis 1 held at 3; a tie varies axis 1.
        if (Mathf.Abs(Griddle.gate.startPoint[0] - Griddle.gate.endPoint[0]) > Mathf.Abs(Griddle.gate.startPoint[1] - Griddle.gate.endPoint[1]))
        {
            fEndPointSize(1, 0);
        }
        else
        {
            fEndPointSize(0, 1);
        }
    }

    private void fEndPointSize(int x, int y)
    {
        vector[0] = x;
        vector[1] = y;

        index[x] = Griddle.gate.startPoint[x];
        timeout = 0;

        // sign is -1 when start and end coincide on this axis, so the loop still runs once and
        // visits just the start cell.
        int sign = Griddle.gate.endPoint[y] - Griddle.gate.startPoint[y] > 0 ? 1 : -1;
        for (int j = Griddle.gate.startPoint[y]; j != (Griddle.gate.endPoint[y] + sign); j += sign)
        {
            index[y] = j;
            // Cells are numbered from 1 by their distance to the start, so a line of five cells
            // shows 1 to 5.
            fEndPoint(Mathf.Abs(j - Griddle.gate.startPoint[y]) + 1);
        }
    }

    private void fEndPoint(int cellNumber)
    {
        Griddle.gate.cellsScript[index[0], index[1]].numberMesh.enabled = true;
        Griddle.gate.cellsScript[index[0], index[1]].number.text = cellNumber + "";

        Tutorial_Static.selectedCell = cellNumber;

        if (!Griddle.gate.isTypeCross)
        {
            fPaint(0);
        }
        else
        {
            fPaint(1);
        }
    }

    private void fPaint(int t)
    {
        Griddle.gate.cellsScript[index[0], index[1]].onHover.enabled = true;
        Griddle.gate.cellsScript[index[0], index[1]].onHover.sprite = Griddle.gate.typeCellHover;

        // Cells change only on the frame the paint button for the current mode (on mobile the
        // touch, button 0) is released; on other frames this just shows hover and counts.
        if (Input.GetMouseButtonUp(Status.isMobile ? 0 : Griddle.gate.paintType[t]))
        {
            Tutorial_Static.selectedCell = 0;

            if (Tutorial_Static.enable || LVL.gate.PackSelect == 0)
            {
                // The first cell triggers a scan of the whole line, so a bad line is refused
                // before any of its cells changes.
                if (!fCanPaintLine(vector[0], vector[1]))
                {
                    return;
                }
            }

            fPaintCell();

            fClear(index[0], index[1]);
        }
    }

    private void fPaintCell()
    {
        clicks = 0;
        // In the painters, fCheck only counts cells that are still unpainted, and fLetsPaint
        // changes their type, so swapping these two calls would hide errors.
        Griddle.gate.cellsScript[index[0], index[1]].fCheck();
        Griddle.gate.cellsScript[index[0], index[1]].fLetsPaint(timeout);
        // Each later cell waits 0.07 s longer, giving delays of 0, 0.07, 0.14 and so on.
        timeout += INCREMENT_TIMEOUT;
    }

    /// <summary>
    /// Returns false if any unpainted cell between start and end conflicts with the mode: a fill on
    /// a cell that must stay empty, a cross on one that must be painted, or, in the tutorial, a
    /// cell that allows neither. A rejection plays the error, restarts the reset timer and clears
    /// the preview.
    /// </summary>
    private bool fCanPaintLine(int x, int y)
    {
        if (Status.isMobile)
        {
            return true;
        }

        if (err)
        {
            fClearAll();
            return false;
        }

        int[] idx = new int[] { 0, 0 };
        idx[x] = Griddle.gate.startPoint[x];

        int sign = Griddle.gate.endPoint[y] - Griddle.gate.startPoint[y] > 0 ? 1 : -1;
        for (int j = Griddle.gate.startPoint[y]; j != (Griddle.gate.endPoint[y] + sign); j += sign)
        {
            idx[y] = j;
            if (Griddle.gate.cellsScript[idx[0], idx[1]].typeCell == Griddle.notPaint)
            {
                if (!Griddle.gate.isTypeCross && !Griddle.gate.cellsScript[idx[0], idx[1]].MustPaint || Griddle.gate.isTypeCross && Griddle.gate.cellsScript[idx[0], idx[1]].MustPaint || Tutorial_Static.enable && (!Tutorial_Static.okAvaliable[idx[0], idx[1]] && !Tutorial_Static.crossAvaliable[idx[0], idx[1]]))
                {
                    GD.StartCoroutine(GD.fErr());

                    AudioManager.gate.fPlaySound(AudioKeys.errors);

                    clicks++;

                    // Restarting the timer means clicks fall back to zero only after RESET_TIME
                    // with no new rejection.
                    CancelInvoke();
                    Invoke("ClearClicks", RESET_TIME);

                    // On the fourth rejection in a row the pain overlay shows and isPained blocks
                    // Update until ClearClicks runs.
                    if (clicks > MAX_CLICKS)
                    {
                        CancelInvoke();
                        Invoke("ClearClicks", RESET_TIME);

                        pain.SetActive(true);
                        isPained = true;

                        AudioManager.gate.fPlaySound(AudioKeys.errors);
                    }

                    fClearAll();
                    err = true;
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Invoked by name from fCanPaintLine; ends the lock and resets the count together.
    /// </summary>
    private void ClearClicks()
    {
        clicks = 0;
        pain.SetActive(false);
        isPained = false;
    }

    /// <summary>
    /// Sets the shadow of every cell for the given coordinates and lights the matching indicator on
    /// each axis.
    /// </summary>
    public void fShowShadow(int x, int y)
    {
        for (int i = 0; i < Griddle.gate.girdSize[0]; ++i)
        {
            for (int j = 0; j < Griddle.gate.girdSize[1]; ++j)
            {
                Griddle.gate.cellsScript[i, j].fSetShadow(x, y);
            }
        }

        GNA.fEnableLight(0, x);
        GNA.fEnableLight(1, y);
    }


    public void fHideAllShadow()
    {
        for (int i = 0; i < Griddle.gate.girdSize[0]; ++i)
        {
            for (int j = 0; j < Griddle.gate.girdSize[1]; ++j)
            {
                Griddle.gate.cellsScript[i, j].fHideShadow();
            }

        }
    }

    public void fClearAll()
    {
        for (int i = 0; i < Griddle.gate.girdSize[0]; ++i)
        {
            for (int j = 0; j < Griddle.gate.girdSize[1]; ++j)
            {
                Griddle.gate.cellsScript[i, j].fClear();
            }
        }
    }

    private void fClear(int x, int y)
    {
        Griddle.gate.cellsScript[x, y].fClear();
    }
}
