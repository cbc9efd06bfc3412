/*
 * Defines a positioned action on a ball; Threshold takes its Position from its transform and drops
 * the z value.
 */
using UnityEngine;

public interface IThreshold {
	void PerformAction(BallLogic ball);
	Vector2 Position { get; }
}

public abstract class Threshold : MonoBehaviour, IThreshold {
	public Vector2 Position {
		get {
			return transform.position;
		}
	}

	public abstract void PerformAction(BallLogic ball);
}
