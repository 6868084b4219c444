/*
 * Flies a hint marker to a world position at `SPEED` units per second once `fStart` sets the
 * target and cell. On arrival it reveals the cell's sprite and spawns special money when a hint
 * was just bought. After `ANIMATION_TIME` it revalidates the board unless the level is finished,
 * then destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Griddle_SingleToltip : MonoBehaviour
{
    private const float SPEED = 6f;
    private const float SHOW_TIMEOUT = 0f;
    private const float ANIMATION_TIME = 1f;
    public static Griddle_SingleToltip gate;

    public Transform toltip;
    private Vector3 target;
    private int X, Y;

    private void Awake()
    {
        gate = this;
    }
    public void fStart(Vector3 target, int x, int y)
    {
        this.target = target;
        this.X = x;
        this.Y = y;
        AudioManager.gate.fPlaySound(AudioKeys.hintFly);
    }
    private void Update()
    {
        if (toltip.position != target)
            toltip.position = Vector3.MoveTowards(toltip.position, target, Time.deltaTime * SPEED);
        else
        {
            // Disabling stops `Update`, so the coroutine starts only once; coroutines keep running
            // on a disabled component.
            this.enabled = false;
            StartCoroutine(fDestroy());
        }
    }
    private IEnumerator fDestroy()
    {
        // Run on the cell's component so the reveal is not cut off when this object is destroyed.
        Griddle.gate.cellsScript[X, Y].StartCoroutine(Griddle.gate.cellsScript[X, Y].fShowSprite(SHOW_TIMEOUT));
        if (Griddle_Button_Toltip.toltiped)
        {
            Griddle_Desc.gate.fSpawnSpecialMoney(transform.position);
            // Cleared so the money is spawned for one hint only.
            Griddle_Button_Toltip.toltiped = false;
        }
        yield return new WaitForSeconds(ANIMATION_TIME);
        if(!Griddle.gate.finish)
            GriddleValidation.gate.fValidate();
        Destroy(gameObject);
    }
}
