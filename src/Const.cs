/*
 * Shared game constants: a 0.04 time step whose reciprocal, 25, is the frame rate, and a desk row
 * count.
 */
#define UNITY

using UnityEngine;

/// 
/// Класс Системные символьные наименования констант
/// 

public static class Const {

	public static readonly float timeStep = 0.04f;
    public static int ROWS_IN_DESK = 5;

    public static float frameRate { get { return 1.0f / timeStep; }}

}
