/*
 * Lays out the puzzle board from the sector counts in Griddle.gate. fSpawn picks the longer axis,
 * writes the grid length into the shared state, and positions the board and the cell parent. It
 * then creates one sector sprite per sector and one cell per grid square, registering them with
 * GriddleAnimation and Griddle.gate.cellsScript. fScaleBoard and fFinishCells are called
 * separately; fScaleBoard depends on the index chosen during fSpawn, and fFinishCells removes the
 * gaps between sector groups that fSpawnCells added.
 */
using UnityEngine;

public class GriddleSpawnBoard : MonoBehaviour {
    public GriddleAnimation GA;

    [Header("Prefab")]
    public GameObject descPrefab;
    public GameObject cellPrefab;

    [Header("Parent")]
    public Transform descsParent;
    public Transform cellsParent;
    public Transform board;
    public Transform movedBoard;

    [Header("Const")]
    public Vector2 descStep;
    public Vector2 cellStep;
    public Vector2 margin;
    public float boardMargin;
    public float[] scaleBoard;
    public Vector2[] centerBoard;
    public Vector3 cellFinishPosition;

    [HideInInspector]
    public bool isVert;
    int index;

    /// <summary>
    /// The order matters: girdLength has to be written before fCalculateBoardPosition reads it, and
    /// index has to be set before fScaleBoard is called.
    /// </summary>
    public void fSpawn()
    {
        fDetectMajorDirection();

        fCalculateBoardSize();
        fCalculateBoardPosition();

        fMoveBoardPosition();
        fMoveCellsPosition();

        fSpawnDescs();
        fSpawnCells();
    }

    void fDetectMajorDirection()
    {
        isVert = Griddle.gate.sectorCount[1] > Griddle.gate.sectorCount[0];

        if (isVert)
        {
            // The index is the sector count minus 2, so a board with 2 sectors on its longer axis
            // uses element 0 of scaleBoard.
            index = Griddle.gate.sectorCount[1] - 2;
        }
        else
        {
            index = Griddle.gate.sectorCount[0] - 2;
        }
    }

    void fCalculateBoardSize()
    {
        Griddle.gate.girdLength.x = descStep.x * Griddle.gate.sectorCount[0];
        Griddle.gate.girdLength.y = descStep.y * Griddle.gate.sectorCount[1];
    }

    void fCalculateBoardPosition()
    {
        // Sector sprites sit at descStep * i from the origin, and this offset centres them. For
        // example, with 3 sectors and a step of 2, the length is 6 and the offset is -(3 - 1) =
        // -2, so the centres land at -2, 0 and 2.
        movedBoard.localPosition = new Vector3(-(Griddle.gate.girdLength.x / 2 - descStep.x / 2), -(Griddle.gate.girdLength.y / 2 - descStep.y / 2), 0);
    }

    void fMoveCellsPosition()
    {
        cellsParent.localPosition = new Vector2(margin.x, margin.y);
    }

    void fMoveBoardPosition()
    {
        // Each axis indexes centerBoard on its own, so x comes from the entry for the horizontal
        // count and y from the entry for the vertical count.
        board.localPosition = new Vector2(centerBoard[Griddle.gate.sectorCount[0] - 2].x, centerBoard[Griddle.gate.sectorCount[1] - 2].y);
    }

    void fSpawnCells()
    {
        for (int i = 0; i < Griddle.gate.girdSize[0]; i++)
		{
			for (int j = 0; j < Griddle.gate.girdSize[1]; j++)
			{
				GameObject cell = Instantiate(cellPrefab);
				cell.name = "X=" + i + "; Y=" + j;
				cell.transform.SetParent (cellsParent);
				// The integer division adds one boardMargin per complete group of
				// Const.ROWS_IN_DESK cells, which opens a gap between groups. The y gap is
				// subtracted, so rows step downward.
				cell.transform.localPosition = new Vector3 (cellStep.x * i + boardMargin * (i / Const.ROWS_IN_DESK), cellStep.y * j - boardMargin * (j / Const.ROWS_IN_DESK), 0);
                Griddle.gate.cellsScript[i, j] = cell.GetComponent<GriddleCell> ();
				// The address is sent before fBeforeStart, so the cell already knows its own
				// coordinates when that call runs.
				cell.SendMessage ("fSetArdessX", i);
				cell.SendMessage ("fSetArdessY", j);
				cell.SendMessage ("fBeforeStart");
			}
		}
    }

    void fSpawnDescs()
    {
        for (int i = 0; i < Griddle.gate.sectorCount[0]; i++)
		{
			for (int j = 0; j < Griddle.gate.sectorCount[1]; j++)
			{
				GameObject desc = Instantiate(descPrefab);
                desc.transform.SetParent (descsParent);
                desc.transform.localPosition = new Vector3(descStep.x * i, descStep.y * j, 0);
				GA.griddleShowedImages.Add (desc.GetComponent<SpriteRenderer> ());
            }
        }
    }

    public void fScaleBoard ()
	{
        // The same factor is used on all three axes, and it is copied into Griddle.gate.girdScale
        // so other code can read it.
        board.localScale = new Vector3(scaleBoard[index], scaleBoard[index], scaleBoard[index]);
		Griddle.gate.girdScale = board.localScale;
	}

    public void fFinishCells()
    {
        for (int i = 0; i < Griddle.gate.girdSize[0]; i++)
		{
			for (int j = 0; j < Griddle.gate.girdSize[1]; j++)
			{
				// This subtracts exactly the group gaps that fSpawnCells added, with the y sign
				// flipped to match, so the cells close up into an even grid.
				Griddle.gate.cellsScript[i, j].transform.localPosition -= new Vector3(boardMargin * (i / Const.ROWS_IN_DESK), -(boardMargin * (j / Const.ROWS_IN_DESK)), 0);
			}
		}
        cellsParent.localPosition = cellFinishPosition;
    }
}
