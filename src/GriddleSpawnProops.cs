/*
 * Places decorative sprites around the board. fSetCount first overwrites the copy counts of some
 * entries using the sector counts. fSpawnMain then moves every parent to the margin and creates
 * each entry's prefab count times. Each copy is placed at its anchor fraction of the grid length,
 * plus its margin, plus one step per copy. Because this reads Griddle.gate.girdLength, it has to
 * run after that value is set.
 */
using UnityEngine;

public class GriddleSpawnProops : MonoBehaviour {
    const float SCALE_DECREMENT = 0.99f;

    public GriddleAnimation GA;
    public Transform[] parents;
    public GriddleProop[] borderAngle;
    public GriddleProop[] borderHorizontal;
    public GriddleProop[] borderVertical;
    public GriddleProop[] numberDesc;
    public GriddleProop[] numberDescLeft;
    public GriddleProop[] numberDescUp;
    public GriddleProop[] proops;
    public int rightProop;
    public Vector2 margin;

    public void fSpawn()
    {
        fSetCount();
        fSpawnMain();
    }

    void fSetCount()
    {
        for (int i = 0; i < borderHorizontal.Length; i++)
        {
            // Border pieces between the corners number two fewer than the sectors on that axis.
            borderHorizontal[i].count = Griddle.gate.sectorCount[0] - 2;
        }

        for (int i = 0; i < borderVertical.Length; i++)
        {
            borderVertical[i].count = Griddle.gate.sectorCount[1] - 2;
        }

        // Only the first entry of each of these arrays is resized; any other entries keep the
        // counts set in the inspector.
        numberDescLeft[0].count = Griddle.gate.sectorCount[1];
        numberDescUp[0].count = Griddle.gate.sectorCount[0];


        // The entry at rightProop appears only when there are more than 2 vertical sectors.
        proops[rightProop].count = Griddle.gate.sectorCount[1] > 2 ? 1 : 0;
    }

    void fSpawnMain()
    {
        for(int i = 0; i < parents.Length; i++)
        {
            parents[i].localPosition = new Vector3(margin.x, margin.y, 0);
        }

        // Borders go under parents[0], left number backings under 1, top ones under 2, and other
        // props under 3, so parents needs at least four entries.
        fSpawnProop(borderAngle, 0);
        fSpawnProop(borderHorizontal, 0);
        fSpawnProop(borderVertical, 0);
        fSpawnProop(numberDescLeft, 1);
        fSpawnProop(numberDescUp, 2);
        fSpawnProop(proops, 3);        
    }

    void fSpawnProop(GriddleProop[] proop, int parent)
    {
        for (int i = 0; i < proop.Length; i++)
        {
            for (int j = 0; j < proop[i].count; j++)
            {
                // An entry with no prefab is skipped, even when its count is positive.
                if (proop[i].prefab == null)
                {
                    continue;
                }

                GameObject p = Instantiate(proop[i].prefab);
                p.transform.SetParent(parents[parent]);
                // For example, with anchor.x 1, girdLength.x 30, margin.x 2 and step.x 10, the
                // copy with j = 1 lands at x = 30 + 2 + 10 = 42.
                p.transform.localPosition = new Vector3(Griddle.gate.girdLength.x * proop[i].anchor.x + proop[i].margin.x + proop[i].step.x * j, Griddle.gate.girdLength.y * proop[i].anchor.y + proop[i].margin.y + proop[i].step.y * j, 0);

                GA.griddleShowedImages.Add(p.GetComponent<SpriteRenderer>());

                if (proop[i].isHide)
                {
                    GA.griddleHidedImages.Add(p.GetComponent<SpriteRenderer>());
                }
            }
        }
    }

    public void fFinish()
    {
        // Only the border parent is shrunk, and only in x and y.
        parents[0].localScale = new Vector3(SCALE_DECREMENT, SCALE_DECREMENT, 1);
    }
}
