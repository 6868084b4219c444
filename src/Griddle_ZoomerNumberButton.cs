/*
 * A mobile button that slides a clue strip, left or top, into view while held. Holding it sets
 * `isNumberBoard`, which pauses panning and zoom, and releasing slides the strip back. Every
 * `UPDATE_TIME` it shows itself only when that strip is scrolled out of view, and it turns off for
 * good once the level is finished.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Griddle_ZoomerNumberButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private const float UPDATE_TIME = 0.2f;
    private const float LEFT_MARGIN = 2f;
    private const float UP_MARGIN = -2f;

    public Griddle_ZoomerNumberDesk GZN;
    public ZoomerDesk zoomerType;
    public Transform point, pointGui, desk;
    public Image buttonImage;
    public Button buttonButton;
    private bool pointerDown;

    private void Awake()
    {
        if (!Status.isMobile)
        {
            Destroy(gameObject);
            return;
        }
        InvokeRepeating("fUpdate", 0, UPDATE_TIME);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // The target starts at the camera-edge point for this strip. One local axis is then zeroed
        // and a margin added, so the strip moves only along its own axis.
        point.position = Cameroid.gate.fGetZoomerDesk(zoomerType);
        Vector3 p = point.localPosition;
        if (zoomerType == ZoomerDesk.LEFT)
        {
            p.y = 0;
            p.x += LEFT_MARGIN;
        }
        if (zoomerType == ZoomerDesk.UP)
        {
            p.x = 0;
            p.y += UP_MARGIN;
        }
        point.localPosition = p;
        GZN.fShow(point.localPosition, zoomerType);
        Griddle.gate.isNumberBoard = true;
    }

    private void fUpdate()
    {
        if (Griddle.gate.finish)
        {
            fEnableButton(false);
            CancelInvoke("fUpdate");
            return;
        }
        // Visibility is left unchanged while a strip is open.
        if(!Griddle.gate.isNumberBoard)
        {
            if (fIsDeskHided(zoomerType))
                fEnableButton(true);
            else
                fEnableButton(false);
        }
    }
    private bool fIsDeskHided(ZoomerDesk zoomerType)
    {
        // The left strip counts as hidden when it lies left of the GUI marker; the top strip when
        // it lies above it.
        if(zoomerType == ZoomerDesk.LEFT)
            return desk.position.x < pointGui.position.x;
        return desk.position.y > pointGui.position.y;
    }
    private void fEnableButton(bool active)
    {
        buttonImage.enabled = active;
        buttonButton.interactable = active;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        GZN.fHide(zoomerType);
        Griddle.gate.isNumberBoard = false;
    }
}
