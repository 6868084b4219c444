/*
 * Pans the board by dragging, on mobile only. On press it records the board position and the
 * pointer. While the button is held and the pointer has left a dead zone, it moves the board by
 * the screen-normalized offset times the sensitivity. The result is clamped to a range that grows
 * with zoom. `onMoved` and `isShifted` let other code tell a drag from a tap, and the scaler calls
 * `fRecalculate` after each zoom.
 */
using UnityEngine;

public class Griddle_Mover : MonoBehaviour
{
    public Griddle_ScreenData GSD;
    private Vector2 basePos;
    private Vector3 oldPos;
    private Vector3 endPos;
    private Vector3 startPos;
    public static bool cancelCellDelay;
    private float mod;

    private void Start()
    {
        if (!Status.isMobile) 
        {
            // `Destroy` takes effect at frame end, so the line below still runs.
            Destroy(this);
        }
        basePos = GSD.board.localPosition;
    }
    private void Update()
    {
        // Both flags are cleared every frame and set again only in frames where something
        // qualifies.
        Griddle.gate.onMoved = false;
        cancelCellDelay = false;
        if (fBreak())
            return;
        if (Input.GetMouseButtonDown(0))
        {
            oldPos = GSD.board.localPosition;
            startPos = Input.mousePosition;
            Griddle.gate.isShifted = false;
        }
        if (Input.GetMouseButton(0))
        {
            // Before the first shift, jitter inside the dead zone is ignored. Once shifted,
            // dragging continues even if the pointer returns inside the zone.
            if (!Griddle.gate.isShifted && !fMouseOutOfDeathZone())
                return;
            if(fMouseOutOfDeathZone())
                cancelCellDelay = true;
            endPos = Input.mousePosition;
            fSetPosition(endPos - startPos);
        }
    }
    private bool fBreak()
    {
        return Status.onPause || Griddle.gate.isPaint || Griddle.gate.finish || Griddle.gate.isNumberBoard || Input.touchCount > 1;
    }
    private bool fMouseOutOfDeathZone()
    {
        // The square zone is 3.5% of screen height in each direction, e.g. 37.8 pixels on a
        // 1080-pixel screen.
        float zone = Screen.height * 0.035f;
        return Input.mousePosition.x < startPos.x - zone || Input.mousePosition.x > startPos.x + zone || Input.mousePosition.y < startPos.y - zone || Input.mousePosition.y > startPos.y + zone;
    }
    private void fSetPosition(Vector3 newPos)
    {
        if (Griddle.gate.isStartPaint)
            return;
        // Dragging half the screen width with x sensitivity 10 moves the board 5 units.
        newPos = new Vector3((newPos.x / Screen.width) * GSD.moveSensivity.x, (newPos.y / Screen.height) * GSD.moveSensivity.y, newPos.z);
        newPos += oldPos;
        // `mod` is 0 at `minScale` and 1 at `maxScale`, so at minimum zoom the board is pinned to
        // `basePos`, and the allowed range widens linearly as it zooms in.
        mod = (GSD.board.localScale.x - GSD.minScale) / (GSD.maxScale - GSD.minScale);
        GSD.board.localPosition = new Vector3(
            Mathf.Clamp(newPos.x, basePos.x + GSD.minMoveStep.x * mod, basePos.x + GSD.maxMoveStep.x * mod),
            Mathf.Clamp(newPos.y, basePos.y + GSD.minMoveStep.y * mod, basePos.y + GSD.maxMoveStep.y * mod),
            oldPos.z
        );
        if (oldPos != GSD.board.localPosition)
            Griddle.gate.onMoved = true;
        if (oldPos != GSD.board.localPosition)
            Griddle.gate.isShifted = true;
    }
    /// <summary>
    /// Re-clamps the current position after a zoom change has moved the limits.
    /// </summary>
    public void fRecalculate()
    {
        Vector3 pos = GSD.board.localPosition;
        mod = (GSD.board.localScale.x - GSD.minScale) / (GSD.maxScale - GSD.minScale);
        GSD.board.localPosition = new Vector3(
            Mathf.Clamp(GSD.board.localPosition.x, basePos.x + GSD.minMoveStep.x * mod, basePos.x + GSD.maxMoveStep.x * mod),
            Mathf.Clamp(GSD.board.localPosition.y, basePos.y + GSD.minMoveStep.y * mod, basePos.y + GSD.maxMoveStep.y * mod),
            oldPos.z
        );
        if (pos != GSD.board.localPosition)
            Griddle.gate.onMoved = true;
        if (pos != GSD.board.localPosition)
            Griddle.gate.isShifted = true;
    }
}
