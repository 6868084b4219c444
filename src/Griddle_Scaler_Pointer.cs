/*
 * Handles a zoom button. Releasing before `CLICK_DELAY` zooms once by `speed`. Holding longer sets
 * `move`, so `Update` zooms by `speedMove` per second until the mouse button is released. The
 * signs of `speed` and `speedMove` set the direction.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Griddle_Scaler_Pointer : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private const float CLICK_DELAY = 0.15f;

    public float speed, speedMove;
    public Griddle_Scaler GS;
    private bool move;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (Status.onPause || Griddle.gate.finish || Griddle.gate.isNumberBoard || !Tutorial_Static.enableZoom)
            return;
        Invoke("fStartMove", CLICK_DELAY);
        Griddle.gate.onZoomed = true;
    }
    private void fStartMove()
    {
        move = true;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (Status.onPause || Griddle.gate.finish || Griddle.gate.isNumberBoard || !Tutorial_Static.enableZoom)
            return;
        if (!move)
            GS.fZoom(speed);
        // Cancels a pending `fStartMove` so a quick tap does not begin continuous zoom afterwards.
        CancelInvoke();
        move = false;
        Griddle.gate.onZoomed = false;
    }
    private void Update()
    {
        if (Input.GetMouseButton(0))
        {
            if(move)
                GS.fZoom(speedMove * Time.deltaTime);
        }
        else
            move = false;
    }
}
