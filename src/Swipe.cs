/*
 * Turns horizontal drags on mobile into page turns for HelpController or TrophiesRoom, with
 * TrophiesRoom taking priority when both are set. On other platforms it removes itself.
 */
using UnityEngine;

public class Swipe : MonoBehaviour {
    private const float DISTANCE = 50f;
    public HelpController HC;
    public TrophiesRoom TR;
    private ISwipe swipe;
    private float endPos;
    private float startPos;

    private void Start()
    {
        if (!Status.isMobile)
        {
            Destroy(this);
            return;
        }
        if (HC != null)
        {
            swipe = HC;
        }
        if (TR != null)
        {
            swipe = TR;
        }
    }
    private void Update()
    {
        if (Input.GetMouseButtonDown(0)) {
			fStartMove();
		}
		if (Input.GetMouseButton(0)) {
			fMove();
		}
		if (Input.GetMouseButtonUp(0)) {
			fEndMove();
		}
    }

    private void fStartMove()
    {
        startPos = Input.mousePosition.x;
    }
    private void fMove()
    {
        endPos = Input.mousePosition.x;
    }
    /// <summary>
    /// A drag from 400 to 320 gives 80, which is over 50, so it turns to the next page. A tap gives
    /// 0 because fMove also runs on the press frame.
    /// </summary>
    private void fEndMove()
    {
        float distance = startPos - endPos;
        
        if (distance > DISTANCE)
        {
            swipe.fNextPage();        
        }
        else if (distance < -DISTANCE)
        {
            swipe.fPreviousPage();
        }
    }
}
