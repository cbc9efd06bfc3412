/*
 * A gutter area that detects the ball's contact point and moves a ball in the gutter onto the line
 * from TrajectoryStart to TrajectoryEnd.
 */
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class Gutter : MonoBehaviour {

    public Transform TrajectoryStart;
    public Transform TrajectoryEnd;

    public bool Overlaps(Transform t) {
        return collider2D.OverlapPoint(t.position);
    }

    public void SnapToTrajectory(BallLogic ball) {
        var start = (Vector2)TrajectoryStart.position;
        var end = (Vector2)TrajectoryEnd.position;
        var distance = end - start;
        var normal = distance.normalized;
        // Takes the contact height lowered by 15% of the sprite height and finds the point on the
        // line at that y, by dividing the y offset by the direction's y.
        ball.ContactPosition = start + normal * ((ball.ContactPosition.y - start.y - 0.15F * ball.renderer.bounds.size.y) / normal.y);
        Rigidbody2D body = ball.rigidbody2D;
        // Keeps only the part of the velocity that runs along the gutter.
        body.velocity = normal * Vector2.Dot(normal, body.velocity);
    }
}
