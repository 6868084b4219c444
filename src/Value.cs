using UnityEngine;

/// <summary>
/// Steps a colour or a position towards a target, one step per Const.timeStep, so that from
/// reaches to exactly after time seconds (time * Const.frameRate steps, rounded). The speed stays
/// until the next fSetSpeed, so one Value can move back and forth.
/// </summary>
public class Value {
    private float speed;
    private Color colorSpeed;

    public void fSetSpeed(Color from, Color to, float time) {
        colorSpeed = fGetSpeed(from, to, fGetSteps(time, Const.timeStep));
    }

    public void fSetSpeed(Vector3 from, Vector3 to, float time) {
        speed = Vector3.Distance(from, to) / fGetSteps(time, Const.timeStep);
    }

    public Color fMoveTowards(Color current, Color target) {
        return fMoveTowards(current, target, colorSpeed);
    }

    public Vector3 fMoveTowards(Vector3 current, Vector3 target) {
        return Vector3.MoveTowards(current, target, speed);
    }

    /// <summary>
    /// The distance is split over the whole steps in time (at least one) less half a step: the
    /// last step then has half a step to spare for float rounding and lands on the target.
    /// </summary>
    public static float fGetSteps(float time, float step) {
        return Mathf.Max((int)(time / step + 0.5f), 1) - 0.5f;
    }

    /// <summary>
    /// Each channel gets its own speed, so all channels arrive on the same step.
    /// </summary>
    public static Color fGetSpeed(Color from, Color to, float steps) {
        return new Color(
            Mathf.Abs(to.r - from.r) / steps,
            Mathf.Abs(to.g - from.g) / steps,
            Mathf.Abs(to.b - from.b) / steps,
            Mathf.Abs(to.a - from.a) / steps);
    }

    public static Color fMoveTowards(Color current, Color target, Color speed) {
        return new Color(
            Mathf.MoveTowards(current.r, target.r, speed.r),
            Mathf.MoveTowards(current.g, target.g, speed.g),
            Mathf.MoveTowards(current.b, target.b, speed.b),
            Mathf.MoveTowards(current.a, target.a, speed.a));
    }
}
