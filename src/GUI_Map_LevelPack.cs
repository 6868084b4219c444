/*
 * Sets up one pack marker on the level map from the shared progress in LVL.gate. An open pack
 * shows its number and star total, then either plays its reveal animation once or jumps straight
 * to the finished look; a locked pack gets blank labels. Update copies col into the number colour
 * each frame until col equals show, then removes this component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

    //Уровни на карте
    public class GUI_Map_LevelPack : MonoBehaviour
    {
        public Image Img;
        public Text Txt;
        public TMPro.TextMeshPro numberText;
        public Button Btn;
        public GUI_MapData GMD;
        public int World;
        public int Pack;
        public Animator clip;
        public string nameState;
        public Color col;
        public Color show;
    
        private void fStart()
        {
            //Если первый уровень пака открыт
            if (LVL.gate.LevelOpen[Pack,0])
            {
                //Ставим номера паков
                numberText.text = Pack + 1 + string.Empty;
                // The stars of every level in the pack are added up, so with 10 levels and 3 stars
                // each the label could read "17 /30".
                int stars = 0;
                //Скока звёзд собрано в деревянке
                for (int z = 0; z < LVL.gate.LevelsInPack; z++)
                    stars += LVL.gate.LevelStars[Pack,z];
                Txt.text = stars + " /" + LVL.gate.LevelsInPack * LVL.StarsCount;

                //Если мы впервые от открыли деревню(перехода в другую)
                int[] xy = LVL.gate.fGetLevelMax();
                // Only the pack whose first level is the furthest one reached plays the reveal,
                // and clearing NextPackAnim stops it from playing again.
                if (LVL.gate.NextPackAnim && xy[0] == Pack && xy[1] == 0)
                {
                    clip.Play(nameState);
                    LVL.gate.NextPackAnim = false;
                }
                else
                {
                    // Other open packs use the end state, named nameState with "1" appended, so
                    // "Open" becomes "Open1".
                    clip.Play(nameState + 1);
                    numberText.faceColor = show;
                    Destroy(this);
                }
            }
            else
            {
                Txt.text = string.Empty;
                numberText.text = string.Empty;
            }
        }

        private void Update()
        {
            if (col != show)
                numberText.faceColor = col;
            else
                Destroy(this);
        }
    }
