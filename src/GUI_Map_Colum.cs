/*
 * Writes one world's star label in fStart. An open world shows stars from its own packs over the
 * per-world maximum. A world whose predecessor is open shows total stars over its cost, and any
 * other world shows only the cost.
 */
using UnityEngine;

public class GUI_Map_Colum : MonoBehaviour {
    public UnityEngine.UI.Text Txt;
    public int World;

    void fStart()
    {
        if (LVL.gate.LevelOpen[World * LVL.gate.PacksInWorld, 0])
        {
            Txt.text = LVL.gate.fGetAllStars(World * LVL.gate.PacksInWorld, (World + 1) * LVL.gate.PacksInWorld) + "/" + LVL.gate.fGetMaxStarPerWorld();
        }
        else
        {
            if (LVL.gate.LevelOpen[(World - 1) * LVL.gate.PacksInWorld, 0])
            {
                Txt.text = LVL.gate.fGetAllStars() + "/" + LVL.gate.WorldCost[World];
            }
            else
            {
                Txt.text = LVL.gate.WorldCost[World] + "";
            }
        }
    }
}
