/*
 * Inspector tuning values and the board transform shared by the mover and the scaler; `minScale`
 * is overwritten at runtime by the scaler.
 */
using UnityEngine;

public class Griddle_ScreenData : MonoBehaviour
{
    public Transform board;
    [Header("Mover")]
    public Vector2 moveSensivity;
    public Vector2 minMoveStep, maxMoveStep;
    [Header("Scaler")]
    public float minScale, maxScale;
    public float scaleSensivity, wheelSensivity;
}
