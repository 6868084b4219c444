/*
 * Mobile painting for one grid cell, where the state to apply comes from the shared
 * Griddle.gate.typePaint rather than from the cell's solution. Taps and holds start a line through
 * fSetStartPoint. Painting writes that state, including clearing a cell back to empty, into both
 * the cell and paintedCells. Correct fills are also marked in paintedTrueCells, and the per-cell
 * flags addBonus and addMoney keep bonus and money from being granted more than once however often
 * the cell is repainted.
 */
using UnityEngine;
using UnityEngine.UI;

public class GriddleCellPainterMobile : ICell
{
    private const int MONEY_COST = 5;
    private const float CLICK_DELAY = 0.3f;

    GriddleCell griddleCell;

    /// <summary>
    /// Set after the first bonus for this cell and never cleared here.
    /// </summary>
    private bool addBonus;
    /// <summary>
    /// Set after the first money grant, so repainting a cleared cell does not pay again.
    /// </summary>
    private bool addMoney;

    public GriddleCellPainterMobile(GriddleCell griddleCell)
    {
        this.griddleCell = griddleCell;
    }

    public void fLoadProgress()
    {
        griddleCell.typeCell = Griddle.gate.paintedCells[griddleCell.X, griddleCell.Y];
        fLetsLoad();
    }

    private void fLetsLoad()
    {
        if (griddleCell.typeCell == Griddle.paint)
        {
            griddleCell.cell.enabled = true;
            griddleCell.cell.sprite = griddleCell.GDesc.Paint;

            // Restored correct fills count toward money without spawning a special-money visual,
            // because special is passed as false.
            if (griddleCell.MustPaint)
            {
                Griddle.gate.paintedTrueCells[griddleCell.X, griddleCell.Y] = Griddle.paint;
                fAddMoney(false);
            }
        }

        else if (griddleCell.typeCell == Griddle.cross)
        {
            griddleCell.cell.enabled = true;
            griddleCell.cell.sprite = griddleCell.GDesc.Cross;
        }
    }

    public void OnMouseOver()
    {
        // A paint in progress is cancelled when the touch is no longer held and was not released
        // on this frame.
        if (!Input.GetMouseButtonUp(0) && Griddle.gate.isPaint && !Input.GetMouseButton(0))
        {
            griddleCell.GCC.fCancelPaint();
        }

        // A press arms fSetStartPoint after CLICK_DELAY (0.3 s). A release before painting has
        // started restarts it with no delay and its second argument true, and marks the cell as
        // clicked.
        if (Input.GetMouseButtonDown(0))
        {
            griddleCell.StopCoroutine("fSetStartPoint");
            Griddle.gate.isCellClicked = false;
            griddleCell.StartCoroutine(griddleCell.fSetStartPoint(true, false, CLICK_DELAY));
        }
        if (Input.GetMouseButtonUp(0) && !Griddle.gate.isStartPaint)
        {
            griddleCell.StopCoroutine("fSetStartPoint");
            griddleCell.StartCoroutine(griddleCell.fSetStartPoint(true, true, 0));
            Griddle.gate.isCellClicked = true;
        }
    }

    public void fLetsPaint(float timeout)
    {
        // notPaint hides the sprite, which is how the mobile cycle empties a cell.
        if (Griddle.gate.typePaint == Griddle.notPaint)
        {
            griddleCell.cell.enabled = false;
            griddleCell.cell.sprite = griddleCell.GDesc.Null;
        }

        else if (Griddle.gate.typePaint == Griddle.paint)
        {
            griddleCell.cell.enabled = true;
            griddleCell.cell.sprite = griddleCell.GDesc.Paint;
            
            // A bonus is granted once per cell, either for painting a must-paint cell or for
            // crossing one that must stay empty.
            if (griddleCell.MustPaint && !addBonus)
            {
                griddleCell.GB.fAddBonusMobile();
                addBonus = true;
            }
            
            if (griddleCell.MustPaint)
            {
                Griddle.gate.paintedTrueCells[griddleCell.X, griddleCell.Y] = Griddle.paint;
            }
        }

        else if (Griddle.gate.typePaint == Griddle.cross)
        {
            griddleCell.cell.enabled = true;
            griddleCell.cell.sprite = griddleCell.GDesc.Cross;
            if (!griddleCell.MustPaint && !addBonus)
            {
                griddleCell.GB.fAddBonusMobile();
                addBonus = true;
            }
        }

        // The cell and the shared grid always end up with typePaint, whatever the cell's solution.
        griddleCell.typeCell = Griddle.gate.typePaint;
        Griddle.gate.paintedCells[griddleCell.X, griddleCell.Y] = Griddle.gate.typePaint;

        if (griddleCell.MustPaint && Griddle.gate.typePaint == Griddle.paint)
        {
            fAddMoney();
        }

        griddleCell.cell.color = new Color(1, 1, 1, 0);
        if (timeout >= 0f)
        {
            griddleCell.StartCoroutine(griddleCell.fShowSprite(timeout));
        }
    }

    /// <summary>
    /// Hints ignore typePaint and write the solution into both paintedCells and paintedTrueCells,
    /// granting money for a fill and the one-time bonus.
    /// </summary>
    public void fLetsPaintToltip(float timeout)
    {
        if (griddleCell.MustPaint)
        {
            griddleCell.cell.sprite = griddleCell.GDesc.Paint;
            griddleCell.typeCell = Griddle.paint;
            Griddle.gate.paintedCells[griddleCell.X, griddleCell.Y] = Griddle.paint;

            Griddle.gate.paintedTrueCells[griddleCell.X, griddleCell.Y] = Griddle.paint;

            fAddMoney();
        }
        else
        {
            griddleCell.cell.sprite = griddleCell.GDesc.Cross;
            griddleCell.typeCell = Griddle.cross;
            Griddle.gate.paintedCells[griddleCell.X, griddleCell.Y] = Griddle.cross;

            Griddle.gate.paintedTrueCells[griddleCell.X, griddleCell.Y] = Griddle.cross;
        }
        griddleCell.cell.enabled = true;
        griddleCell.cell.color = new Color(1, 1, 1, 0);

        if (!addBonus)
        {
            griddleCell.GB.fAddBonusMobile();
            addBonus = true;
        }

        if (timeout >= 0)
        {
            griddleCell.StartCoroutine(griddleCell.fShowSprite(timeout));
        }
    }

    /// <summary>
    /// Passing special as false skips only the spawned visual. The money and the SpecialMoney
    /// counter still advance when, outside the tutorial, paintedTrueCellsCount matches the next
    /// threshold in dropList.
    /// </summary>
    private void fAddMoney(bool special = true)
    {
        if (addMoney)
        {
            return;
        }

        Griddle.gate.money += MONEY_COST;

        if ((SpecialMoney.moneyNum < SpecialMoney.moneyMax) && (Griddle.gate.paintedTrueCellsCount == SpecialMoney.dropList[SpecialMoney.moneyNum]) && !Tutorial_Static.enable)
        {
            if (special && !Griddle_Button_Toltip.toltiped)
            {
                griddleCell.GDesc.fSpawnSpecialMoney(griddleCell.transform.position);
            }

            SpecialMoney.fAddMoney();
        }

        addMoney = true;
    }

    public void fCheck()
    {
        if (griddleCell.typeCell != Griddle.notPaint)
        {
            return;
        }

        if (Tutorial_Static.enable)
        {
            Tutorial_Static.paintedPoints++;
        }

        // Only paint on a blank cell or a cross on a must-paint cell counts as an error, and a
        // typePaint of notPaint never does. Unlike the desktop painter, no error display is
        // called.
        if ((Griddle.gate.typePaint == Griddle.paint) && !griddleCell.MustPaint || (Griddle.gate.typePaint == Griddle.cross) && griddleCell.MustPaint)
        {
            Griddle.gate.errors++;
            griddleCell.GB.fResetBonusMobile();
        }
    }
}
