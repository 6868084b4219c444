/*
 * Desktop painting for one grid cell: it restores saved state, starts a line on a button press,
 * and applies a paint or a cross. The mark applied always follows the cell's solution (MustPaint),
 * not the chosen mode. A mismatch between mode and solution is recorded separately by fCheck as an
 * error, which also resets the bonus. Money and special-money drops are paid when a must-paint
 * cell is filled.
 */
using UnityEngine;
using UnityEngine.UI;

public class GriddleCellPainter : ICell
{
    private const int MONEY_COST = 5;

    GriddleCell griddleCell;

    public GriddleCellPainter(GriddleCell griddleCell)
    {
        this.griddleCell = griddleCell;
    }

    public void fLoadProgress()
    {
        griddleCell.typeCell = Griddle.gate.paintedCells[griddleCell.X, griddleCell.Y];
        if (griddleCell.typeCell == Griddle.paint)
        {
            griddleCell.cell.sprite = griddleCell.GDesc.Paint;
            griddleCell.cell.enabled = true;
        }

        if (griddleCell.typeCell == Griddle.cross)
        {
            griddleCell.cell.sprite = griddleCell.GDesc.Cross;
            griddleCell.cell.enabled = true;
        }
    }

    public void OnMouseOver()
    {
        // paintType maps the fill and cross modes to mouse buttons, and Griddle_Button_Menu can
        // swap the two.
        if (Input.GetMouseButtonDown(Griddle.gate.paintType[0]))
        {
            griddleCell.StartCoroutine(griddleCell.fSetStartPoint(true, false, 0f));
        }
        else if (Input.GetMouseButtonDown(Griddle.gate.paintType[1]))
        {
            griddleCell.StartCoroutine(griddleCell.fSetStartPoint(false, false, 0f));
        }
    }

    public void fLetsPaintToltip(float timeout)
    {
        fLetsPaint(timeout);
    }

    public void fLetsPaint(float timeout)
    {
        // Cells that are already painted or crossed are left alone, so a repeated stroke pays
        // nothing twice.
        if (griddleCell.typeCell != Griddle.notPaint)
        {
            return;
        }

        if (griddleCell.MustPaint)
        {
            griddleCell.cell.sprite = griddleCell.GDesc.Paint;
            griddleCell.typeCell = Griddle.paint;
            Griddle.gate.paintedCells[griddleCell.X, griddleCell.Y] = Griddle.paint;

            Griddle.gate.money += MONEY_COST;
            // A special-money drop fires outside the tutorial when the painted count equals the
            // next threshold in dropList. When a hint has set toltiped, the counter still advances
            // but nothing is spawned.
            if ((SpecialMoney.moneyNum < SpecialMoney.moneyMax) && (Griddle.gate.paintedCellsCount == SpecialMoney.dropList[SpecialMoney.moneyNum]) && !Tutorial_Static.enable)
            {
                if (!Griddle_Button_Toltip.toltiped)
                {
                    griddleCell.GDesc.fSpawnSpecialMoney(griddleCell.transform.position);
                }

                SpecialMoney.fAddMoney();
            }
        }
        else
        {
            griddleCell.cell.sprite = griddleCell.GDesc.Cross;
            griddleCell.typeCell = Griddle.cross;
            Griddle.gate.paintedCells[griddleCell.X, griddleCell.Y] = Griddle.cross;
        }
        griddleCell.cell.enabled = true;
        // The sprite starts fully transparent. fShowSprite is started only for a non-negative
        // timeout, so the hint's -1 skips it.
        griddleCell.cell.color = new Color(1, 1, 1, 0);

        griddleCell.GB.fAddBonus();

        if (timeout >= 0)
        {
            griddleCell.StartCoroutine(griddleCell.fShowSprite(timeout));
        }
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

        // An error is counted when fill mode meets a cell that must stay empty, or cross mode
        // meets one that must be painted.
        if (!Griddle.gate.isTypeCross && !griddleCell.MustPaint || Griddle.gate.isTypeCross && griddleCell.MustPaint)
        {
            Griddle.gate.errors++;
            Griddle_Errors.gate.fPaintError();
            griddleCell.GB.fResetBonus();
        }
    }
}
