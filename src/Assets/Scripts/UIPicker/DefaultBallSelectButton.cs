/*
 * Button for the level's own ball: Awake sets Item before Start uses it, the button is always
 * enabled, and it shows the plain ball sprite.
 */
using UnityEngine;

public class DefaultBallSelectButton : BallSelectButton {
	void Awake() {
		Item = SkinLoader.Level.GetBall();
	}

	protected override Sprite GetSprite (Skins.Ball ball)
	{
		return ball.Sprite();
	}

	protected override bool IsPurchased (Skins.Ball ball)
	{
		return true;
	}
}
