/*
 * Redraws one level button of the selected pack each time it is enabled: lock or open sprite,
 * earned stars, and a preview once the level has a star. Pointer enter and exit swap the highlight
 * color.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GUI_Map_Level : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public UnityEngine.UI.Image status;
    public UnityEngine.UI.Image prewiew;
    public UnityEngine.UI.Image lighter;
    public int Level;
    public UnityEngine.UI.Image[] StarSprite = new UnityEngine.UI.Image[3];
    public GUI_MapData GMD;

    /// <summary>
    /// Defaults are reset first so a reused button keeps no preview, transparency or highlight from
    /// an earlier pack.
    /// </summary>
    void OnEnable()
    {
        lighter.color = GMD.normalColor;
        prewiew.sprite = GMD.Transparent;
        status.color = new Color(1, 1, 1, 1);

        if (LVL.gate.LevelOpen[LVL.gate.PackSelect, Level])     //Если уровень открыт
        {
            status.sprite = GMD.LevelOpen;

            if (LVL.gate.LevelStars[LVL.gate.PackSelect, Level] > 0)
            {
                status.color = new Color(1, 1, 1, 0);

                // The path uses the world number and the level's index across the whole world.
                // With PacksInWorld 4 and LevelsInPack 10, PackSelect 5 and Level 3 load
                // LevelsPreview/Pack_1/Level_13.
                prewiew.sprite = Resources.Load("LevelsPreview/Pack_" + (LVL.gate.PackSelect / LVL.gate.PacksInWorld) +
                    "/Level_" + (Level + LVL.gate.LevelsInPack * (LVL.gate.PackSelect % LVL.gate.PacksInWorld)), typeof(Sprite)) as Sprite;
            }

            for (int i = 0; i < LVL.StarsCount; i++)
            {
                StarSprite[i].enabled = true;

                if (LVL.gate.LevelStars[LVL.gate.PackSelect, Level] > i)
                {
                    StarSprite[i].sprite = GMD.LevelStar;
                }
                else
                {
                    StarSprite[i].sprite = GMD.LevelNonStar;
                }
            }
        }
        else
        {                                                       //если не открыт
            status.sprite = GMD.LevelClose;
            for (int i = 0; i < LVL.StarsCount; i++)
            {
                StarSprite[i].enabled = false;
            }
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        lighter.color = GMD.hoveredColor;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        lighter.color = GMD.normalColor;
    }
}
