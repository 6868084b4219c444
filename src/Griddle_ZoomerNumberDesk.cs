using UnityEngine;

/// <summary>
/// Slides the left and top clue strips between their rest position at the local origin and a target
/// given by the button. The component is enabled only while a slide runs. After `time` plus `SYNC`,
/// `Disable` clears the movers, and if the last call was a hide it brings the border sprites
/// forward again.
/// </summary>
public class Griddle_ZoomerNumberDesk : MonoBehaviour
{
    private const float SYNC = 0.2f;
    public float time;
    public Transform left, up;
    public Griddle_ZoomerNumberRenderer GZNR;
    private Vector3 startPosLeft, startPosUp;
    private ValueOfVector3 VOVleft, VOVup;
    private bool hide;

    private void Awake()
    {
        if (!Status.isMobile)
        {
            Destroy(this);
            return;
        }
        startPosLeft = Vector3.zero;
        startPosUp = Vector3.zero;
        this.enabled = false;
    }
    public void fShow(Vector3 target, ZoomerDesk desk)
    {
        // A show always starts from the rest position, while a hide starts from the strip's
        // current position.
        if (desk == ZoomerDesk.LEFT)
            VOVleft = new ValueOfVector3(startPosLeft, target, time);
        if (desk == ZoomerDesk.UP)
            VOVup = new ValueOfVector3(startPosUp, target, time);
        this.enabled = true;
        // Cancels an earlier pending `Disable` so a new slide is not cut short by the previous
        // timer.
        CancelInvoke();
        Invoke("Disable", time + SYNC);
        hide = false;
        // Border sprites go behind while a strip is out; they come back only after a hide
        // finishes.
        GZNR.fHide();
    }
    public void fHide(ZoomerDesk desk)
    {
        if (desk == ZoomerDesk.LEFT)
            VOVleft = new ValueOfVector3(left.localPosition, startPosLeft, time);
        if (desk == ZoomerDesk.UP)
            VOVup = new ValueOfVector3(up.localPosition, startPosUp, time);
        this.enabled = true;
        CancelInvoke();
        Invoke("Disable", time + SYNC);
        hide = true;
    }
    private void FixedUpdate()
    {
        if (VOVleft != null)
            left.localPosition = VOVleft.fMoveTowards(left.localPosition);
        if (VOVup != null)
            up.localPosition = VOVup.fMoveTowards(up.localPosition);
    }
    private void Disable()
    {
        VOVleft = null;
        VOVup = null;
        this.enabled = false;
        if (hide)
            GZNR.fShow();
    }
}
