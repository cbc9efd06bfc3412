/*
 * Ball picker button: it stores the ball in SkinLoader.Ball and opens Select Pin, and is enabled
 * according to GameSettings purchases.
 */
using UnityEngine;

public class BallSelectButton : ItemSelectButton<Skins.Ball> {

	protected override string NextScene {
		get {
			return "Select Pin";
		}
	}

	protected override void SelectItem (Skins.Ball ball)
	{
		SkinLoader.Ball = ball;	
	}

	protected override bool IsPurchased(Skins.Ball ball) {
		return GameSettings.IsPurchased(ball);
	}

	protected override Sprite GetSprite (Skins.Ball ball)
	{
		return ball.ButtonSprite();
	}
}
