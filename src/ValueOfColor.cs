using UnityEngine;

/// <summary>
/// Colour from -> to in time seconds, stepped once per FixedUpdate; lands exactly on to.
/// </summary>
public class ValueOfColor {
    private Color to;
    private Color speed;

    public ValueOfColor(Color from, Color to, float time) {
        this.to = to;
        speed = Value.fGetSpeed(from, to, Value.fGetSteps(time, Time.fixedDeltaTime));
    }

    public Color fMoveTowards(Color current) {
        return Value.fMoveTowards(current, to, speed);
    }
}
