/*
 * Builds the clue number labels, putting the column clues above the board and the row clues to its
 * left, all taken from Griddle.gate.nums. Each label's sprite and text are stored in GNA's jagged
 * arrays at [axis][line][clue position] and also added to the GriddleAnimation lists. fPrepare
 * must run first, because it allocates the arrays that fCreateNumber writes into. Clue positions
 * that get no label stay null.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GriddleSpawnNumbers : MonoBehaviour {
    public GriddleAnimation GA;
    public Transform parent;
    public Transform parentLeft;
    public Transform parentUp;
    public GameObject prefab;
    public Vector2 margin;

    [Header("Horizontal")]
    public Vector2 marginHor;
    public Vector2 stepHor;
    public float stepBoardHor;

    [Header("Vertical")]
    public Vector2 marginVert;
    public Vector2 stepVert;
    public float stepBoardVert;

    [Header("Other")]
    public GriddleNumberAnimation GNA;

    public void fSpawn()
    {
        fPrepare();
        fSpawnColums();
        fSpawnLines();
    }

    void fPrepare()
    {
        parent.localPosition = new Vector3 (margin.x, margin.y, -1);
        parentLeft.localPosition = new Vector3(margin.x, margin.y, -1);
        parentUp.localPosition = new Vector3(margin.x, margin.y, -1);

        GNA.animImage = new SpriteRenderer[2][][];
        GNA.numberText = new TextMeshPro[2][][];

        // i is the axis and j the other axis. With girdSize {10, 15}, axis 0 gets 10 lines of 15
        // slots each, and axis 1 gets 15 lines of 10 slots each.
        for (int i = 0, j = 1; i < 2; i++, j--)
        {
            GNA.animImage[i] = new SpriteRenderer[Griddle.gate.girdSize[i]][];
            GNA.numberText[i] = new TextMeshPro[Griddle.gate.girdSize[i]][];

            for (int k = 0; k < GNA.animImage[i].Length; k++)
            {
                GNA.animImage[i][k] = new SpriteRenderer[Griddle.gate.girdSize[j]];
                GNA.numberText[i][k] = new TextMeshPro[Griddle.gate.girdSize[j]];
            }
        }
    }

    void fSpawnColums()
    {
        for (int i = 0; i < Griddle.gate.girdSize[0]; i++)
        {
            // Clues are read from last to first, and len counts the labels already placed, so each
            // new label is stacked one step further out. A zero clue gets a label only when it
            // would be the first label on the line and Griddle.gate.fNumNull(0, 1, i) returns
            // true.
            for (int j = Griddle.gate.girdSize[1] - 1, len = 0; j >= 0; j--)
            {
                if (Griddle.gate.nums[0][i][j] > 0 || (Griddle.gate.nums[0][i][j] == 0 && len == 0 && Griddle.gate.fNumNull(0, 1, i)))
                {
                    // Passing j keeps each label at its clue's own index. GriddleValidationMobile
                    // relies on that index and treats null slots as clues with no label.
                    fCreateNumber(parentUp, new Vector3(marginHor.x + stepHor.x * i + stepBoardHor * (i / Const.ROWS_IN_DESK), marginHor.y + stepHor.y * len, 0), "" + Griddle.gate.nums[0][i][j], 0, i, j);
                    len++;
                }
            }
        }
    }

    void fSpawnLines()
    {
        for (int i = 0; i < Griddle.gate.girdSize[1]; i++)
        {
            for (int j = Griddle.gate.girdSize[0] - 1, len = 0; j >= 0; j--)
            {
                // This is the row version of the column pass. The stacking uses len on x, and the
                // group gap goes on y.
                if (Griddle.gate.nums[1][i][j] > 0 || (Griddle.gate.nums[1][i][j] == 0 && len == 0 && Griddle.gate.fNumNull(1, 0, i)))
                {
                    fCreateNumber(parentLeft, new Vector3(marginVert.x + stepVert.x * len, marginVert.y + stepVert.y * i + stepBoardVert * (i / Const.ROWS_IN_DESK), 0), "" + Griddle.gate.nums[1][i][j], 1, i, j);
                    len++;
                }
            }
        }
    }

    void fCreateNumber(Transform parent, Vector3 pos, string s, int axis, int i, int j)
    {
        GameObject numberObject = Instantiate(prefab);
        numberObject.transform.SetParent(parent);
        numberObject.transform.localPosition = pos;

        TextMeshPro text = numberObject.GetComponent<TextMeshPro>();
        text.text = s;
        if (parent == parentUp)
        {
            // Labels above the board are drawn one sorting step lower than the row labels.
            text.sortingOrder--;
        }

        // The prefab must have a SpriteRenderer on its first child.
        GNA.animImage[axis][i][j] = numberObject.transform.GetChild(0).GetComponent<SpriteRenderer>();
        GNA.numberText[axis][i][j] = text;

        // The same sprite goes into both the shown list and the hidden list.
        GA.griddleShowedImages.Add(GNA.animImage[axis][i][j]);
        GA.griddleHidedImages.Add(GNA.animImage[axis][i][j]);
        GA.griddleNumbers.Add(GNA.numberText[axis][i][j]);
    }
}
