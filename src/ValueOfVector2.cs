using UnityEngine;

/// <summary>
/// Point from -> to in time seconds, stepped once per FixedUpdate; lands exactly on to.
/// </summary>
public class ValueOfVector2 {
    private Vector2 to;
    private float speed;

    public ValueOfVector2(Vector2 from, Vector2 to, float time) {
        this.to = to;
        speed = Vector2.Distance(from, to) / Value.fGetSteps(time, Time.fixedDeltaTime);
    }

    public Vector2 fMoveTowards(Vector2 current) {
        return Vector2.MoveTowards(current, to, speed);
    }
}
