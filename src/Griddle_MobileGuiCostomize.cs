/*
 * Adjusts the level's HUD layout once at start, then removes itself. Desktop in pack 0 and mobile
 * both move the hint buttons and their texts to alternate positions and enlarge the hints by 1.3.
 * The two conditions exclude each other, so the scaling happens at most once. Mobile also swaps
 * the pause buttons and hides the paint switcher, the error displays and the hider.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Griddle_MobileGuiCostomize : MonoBehaviour
{
    public GameObject switcher;
    public GameObject pcPause;
    public GameObject mobilePause;
    public GameObject errors;
    public GameObject errorsLine;

    public RectTransform[] hints;
    public Vector2[] hintsPos;
    public RectTransform[] text;
    public Vector2[] textPos;
    public Image hider;

    void Start()
    {
        if (!Status.isMobile && (LVL.gate.PackSelect == 0))
        {
            for (int i = 0; i < hints.Length; i++)
            {
                // hintsPos and textPos must be at least as long as hints and text.
                hints[i].anchoredPosition = hintsPos[i];
                hints[i].sizeDelta *= 1.3f;
            }

            for (int i = 0; i < text.Length; i++)
            {
                text[i].anchoredPosition = textPos[i];
            }
        }

        if (Status.isMobile)
        {
            switcher.SetActive(false);
            pcPause.SetActive(false);
            mobilePause.SetActive(true);
            errors.SetActive(false);
            errorsLine.SetActive(false);
            for (int i = 0; i < hints.Length; i++)
            {
                hints[i].anchoredPosition = hintsPos[i];
                hints[i].sizeDelta *= 1.3f;
            }

            for (int i = 0; i < text.Length; i++)
            {
                text[i].anchoredPosition = textPos[i];
            }

            hider.enabled = false;
        }

        Destroy(this);
    }
}
