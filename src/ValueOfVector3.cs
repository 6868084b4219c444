using UnityEngine;

/// <summary>
/// Point from -> to in time seconds, stepped once per FixedUpdate; lands exactly on to.
/// </summary>
public class ValueOfVector3 {
    private Vector3 to;
    private float speed;

    public ValueOfVector3(Vector3 from, Vector3 to, float time) {
        this.to = to;
        speed = Vector3.Distance(from, to) / Value.fGetSteps(time, Time.fixedDeltaTime);
    }

    public Vector3 fMoveTowards(Vector3 current) {
        return Vector3.MoveTowards(current, to, speed);
    }
}
