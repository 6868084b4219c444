/*
 * Fills the finish header with the level's one-based overall number: PackSelect * LevelsInPack +
 * LevelSelect + 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Griddle_FinishText : MonoBehaviour
{
    public Text text;

    void OnEnable()
    {
        text.text = Localizator.fGetRegexText("finish_txt_header", "%s", (LVL.gate.PackSelect * LVL.gate.LevelsInPack + LVL.gate.LevelSelect + 1) + "");
    }
}
