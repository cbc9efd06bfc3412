/*
 * A threshold that moves the ball's renderer to the configured sorting layer.
 */
using UnityEngine;

public class SortingLayerThreshold : Threshold {
	public string SortingLayer;

	public override void PerformAction(BallLogic ball) {
		ball.renderer.sortingLayerName = SortingLayer;
	}
}
