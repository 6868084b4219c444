/*
 * Runs the level-complete sequence. `fFinish` sets the finish flag, saves results and prepares a
 * scale toward `girdScale`, and starts halving the music volume. After `ANIM_TIME`, `fFinishAnim`
 * enables this component so `FixedUpdate` moves the board to the origin while scaling it. `fEnd`,
 * after the summed animation times, clears both movers and shows the Continue object.
 */
using UnityEngine;
using System.Collections;

public class GriddleFinish : MonoBehaviour
{
    private const float ANIM_TIME = 1f;

    public GriddleAnimation GA;
    public GriddleAnimationFinish GAF;
    public GriddleSaveLevel GSL;
    public GriddleSpawnBoard GSB;
    public GriddleSpawnProops GSP;
    public Griddle_ScreenData GSD;
    public Griddle_Scaler GS;
    public Transform board, cells, proops;
    public GameObject Continue;
    public float decrementMusick;
    private float speedMove;
    private ValueOfVector3 vMover, vScaler; 
    private bool scale;
    
    private void Awake()
    {
        // Kept disabled until `fFinishAnim` creates `vMover`, because `FixedUpdate` uses it
        // unconditionally; so the scale set up in `fStartScale` only advances once this is
        // enabled.
        this.enabled = false;
    }
    public void fFinish()
    {
        // Setting `finish` first makes the mover, scaler and zoom handlers ignore input during the
        // animation.
        Griddle.gate.finish = true;
        GSL.fSave();
        fPrepareScaler();
        Invoke("fStartScale", 0f);
        Invoke("fFinishAnim", ANIM_TIME);
        StartCoroutine(fDecrementVolume());
    }
    private IEnumerator fDecrementVolume()
    {
        float cashedMusickVolume = Options.MusicVolume;
        // Lowers the volume each frame until it reaches half its starting value; a volume already
        // at 0 exits at once.
        while (Options.MusicVolume > cashedMusickVolume / 2)
        {
            Options.MusicVolume -= decrementMusick * Time.deltaTime;
            yield return null;
        }
    }
    private void fFinishAnim()
    {
        this.enabled = true;
        GAF.fFinish();
        fPrepareMover();
        // `fEnd` waits for the finish, timeout and color animations together before showing
        // Continue.
        Invoke("fEnd", GA.finishAnimationTime + GA.animationTimeout + GA.finishColorAnimationTime);
        AudioManager.gate.fPlaySound(AudioKeys.levelWin);
    }
    private void fPrepareMover()
    {
        vMover = new ValueOfVector3(board.localPosition, Vector3.zero, GA.finishAnimationTime);
    }
    private void fPrepareScaler()
    {
        vScaler = new ValueOfVector3(board.localScale, Griddle.gate.girdScale, GA.finishColorAnimationTime);
    }
    private void fStartScale()
    {
        scale = true;
        GSB.fFinishCells();
        GSP.fFinish();
    }
    private void FixedUpdate()
    {
        fFinishMover();
        if (scale)
            fFinishScaler();
    }
    private void fFinishMover()
    {
        board.localPosition = vMover.fMoveTowards(board.localPosition);
    }
    private void fFinishScaler()
    {
        board.localScale = vScaler.fMoveTowards(board.localScale);
    }
    private void fEnd() 
    {
        vMover = null;
        vScaler = null;
        this.enabled = false;
        Continue.SetActive(true);
    }
}
