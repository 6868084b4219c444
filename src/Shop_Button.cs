/*
 * Drives one shop button. On desktop, hovering fades the button's panel in through the CanvasGroup
 * and swaps to the hovered sprite, and releasing the pointer buys the item through
 * Shop_ButtonEngine. On mobile, releasing instead asks Shop_ButtonController to show this button's
 * panel and hide the others. The fade runs in FixedUpdate, which moves alpha toward target.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Shop_Button : MonoBehaviour, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler {

    private const float FADE_SPEED = 3f;

    public Image buttonImage;
    public Sprite normalImage;
    public Sprite hoveredImage;
    public Item item;
    public CanvasGroup CG;
    public Shop_ButtonEngine SBE;
    public Shop_ButtonController SBC;

    /// <summary>
    /// The alpha the fade moves toward: 1 when shown, 0 when hidden.
    /// </summary>
    private float target;
    public void OnPointerUp(PointerEventData eventData) {
        if (!Status.isMobile) {
            SBE.fSwitch((int)item);
        } else {
            SBC.fShow((int)item);
        }
    }

    public void OnPointerEnter(PointerEventData eventData) {
        if (!Status.isMobile)
            fShow(true);
        AudioManager.gate.fPlaySound(AudioKeys.items);
    }

    public void OnPointerExit(PointerEventData eventData) {
        if (!Status.isMobile)
            fShow(false);
    }

    public void fShow(bool show) {
        // An inactive object gets no FixedUpdate, so it is hidden at once with alpha 0 instead of
        // fading.
        if (gameObject.activeInHierarchy) {
            CG.interactable   = show;
            CG.blocksRaycasts = show;
            target            = (show) ? 1 : 0;
            enabled           = true;
            // Текст
            buttonImage.sprite = (show) ? hoveredImage : normalImage;
        } else {
            CG.interactable   = false;
            CG.blocksRaycasts = false;
            CG.alpha          = 0;
            buttonImage.sprite = normalImage;
        }
    }

    void FixedUpdate() {
        // Alpha changes by FADE_SPEED per second, so a full fade takes about a third of a second.
        if (CG.alpha != target)
            CG.alpha = Mathf.MoveTowards(CG.alpha, target, Time.fixedDeltaTime * FADE_SPEED);
    }
}
