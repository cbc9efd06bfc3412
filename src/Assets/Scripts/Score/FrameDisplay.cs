/*
 * Renders one frame: a total label that stays blank until the frame has a roll, plus each ball
 * slot.
 */
using UnityEngine;
using System.Linq;
using Score;

public class FrameDisplay : MonoBehaviour {
	public UILabel ScoreLabel;
	public FrameBallDisplay[] BallDisplays;

	public void Display(Frame frame, int score) {
		ScoreLabel.text = frame.IsStarted ? score.ToString() : string.Empty;
		var balls = frame.Balls().ToArray();
		for(int i = 0; i < BallDisplays.Length; i++) {
			var ballDisplay = BallDisplays[i];
			// Slots past the rolls made receive null, which hides them.
			ballDisplay.Display(i >= balls.Length ? null : balls[i]);
		}
	}
}
