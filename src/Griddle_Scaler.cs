/*
 * Zooms the board on mobile by a two-finger pinch or the scroll wheel. It keeps the uniform scale
 * between `minScale`, taken from the board's starting scale, and `maxScale`. After each change the
 * mover re-clamps the position and the zoom buttons' enabled state is refreshed. Zoom is ignored
 * while paused, finished, painting, showing the number board, or when the tutorial disallows it.
 */
using UnityEngine;

public class Griddle_Scaler : MonoBehaviour
{
    public static Griddle_Scaler gate;

    public Griddle_ScreenData GSD;
    public Griddle_Mover GM;
    public GUI_ButtonState zoomPhus, zoomMinus;
    private float zoom;

    private void Awake()
    {
        gate = this;
    }
    private void Start()
    {
        if (!Status.isMobile)
        {
            Destroy(this);
            zoomPhus.gameObject.SetActive(false);
            zoomMinus.gameObject.SetActive(false);
            return;
        }
        // The starting scale becomes the minimum, so the player cannot zoom out beyond the initial
        // layout.
        GSD.minScale = GSD.board.localScale.x;
        // Before any zoom the `zoom` field is still 0, so this first check leaves minus off and
        // plus on when zoom is allowed.
        Invoke("fCheckButton", 0.5f);
    }
    private void Update()
    {
        Griddle.gate.onZoomed = false;
        if (Status.onPause || Griddle.gate.finish || Griddle.gate.isPaint || Griddle.gate.isNumberBoard || Griddle.gate.isStartPaint || !Tutorial_Static.enableZoom)
            return;
        if (Input.touchCount == 2)
        {
            Griddle.gate.onZoomed = true;
            Touch touch0 = Input.GetTouch(0);
            Touch touch1 = Input.GetTouch(1);
            // Subtracting `deltaPosition` gives last frame's finger positions. `delta` is positive
            // when the fingers close, and it is negated below so spreading them zooms in.
            Vector2 initPos0 = touch0.position - touch0.deltaPosition;
            Vector2 initPos1 = touch1.position - touch1.deltaPosition;
            float initMagnitude = (initPos0 - initPos1).magnitude;
            float nowMagnitude = (touch0.position - touch1.position).magnitude;
            float delta = initMagnitude - nowMagnitude;
           fZoom(- delta * GSD.scaleSensivity * Time.deltaTime);
        }
        if (Input.GetAxis("Mouse ScrollWheel") != 0f)
        {
            fZoom(Input.GetAxis("Mouse ScrollWheel") * GSD.wheelSensivity);
        }
    }
    public void fZoom(float z)
    {
        // Only x is read, since the board is always kept at a uniform scale.
        zoom = Mathf.Clamp(GSD.board.localScale.x + z, GSD.minScale, GSD.maxScale);
        GSD.board.localScale = new Vector3(zoom, zoom, zoom);
        GM.fRecalculate();
        fCheckButton();
    }
    public void fCheckButton()
    {
        zoomMinus.enable = Tutorial_Static.enableZoom && zoom > GSD.minScale;
        zoomPhus.enable = Tutorial_Static.enableZoom && zoom < GSD.maxScale;
    }
}
