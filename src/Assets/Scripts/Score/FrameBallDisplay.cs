/*
 * Shows one roll either as a sprite or as a number, never both. Display hides everything for null,
 * picks the strike, spare or empty sprite, and shows a label for a nonzero simple roll.
 */
using UnityEngine;
using Score;
using System.Linq;

public class FrameBallDisplay : MonoBehaviour {
	public Sprite Strike;
	public Sprite Spare;
	public Sprite Empty;
	UI2DSprite sprite;
	UILabel label;

	void Awake ()
	{
		// Searches inactive children too; First throws if no such child exists.
		sprite = GetComponentsInChildren<UI2DSprite>(true).First();
		label = GetComponentsInChildren<UILabel>(true).First();
		sprite.enabled = label.enabled = false;
	}

	public void Display (IBall ball)
	{
		if(ball == null) {
			SetSkipped();
		} else if(ball.IsStrike()) {
			SetStrike();
		} else if(ball.IsSpare()) {
			SetSpare();
		} else if(ball.SimpleScore() == 0) {
			SetEmpty();
		} else {
			SetText(ball.SimpleScore());
		}
	}

	void SetSpare ()
	{
		SetSprite(Spare);
	}

	void SetStrike ()
	{
		SetSprite(Strike);
	}
	void SetEmpty ()
	{
		SetSprite(Empty);
	}
	void SetSkipped ()
	{
		sprite.enabled = false;
		label.enabled = false;
	}
	void SetSprite (Sprite s)
	{
		label.enabled = false;
		sprite.enabled = true;
		sprite.sprite2D = s;
	}
	void SetText (int score)
	{
		label.enabled = true;
		sprite.enabled = false;
		label.text = score.ToString();
	}
}
