/*
 * Shows a finished or in-progress game. OnInject sorts the injected frame displays by object name,
 * so frame i goes to the i-th name in sort order, and hides all child objects. Display fills each
 * frame and the total score, shows the children again, and plays the animation for the last roll.
 * It needs at least FRAMES displays.
 */
using UnityEngine;
using System.Linq;
using Score;
using UnJect;

[RequireComponent(typeof(Injector))]
public class GameDisplay : MonoBehaviour {
	public UILabel ScoreLabel;

	[InjectByType]
	FrameDisplay[] frameDisplays;
	public ResultAnimation ResultAnimation;

	public void OnInject() {
		frameDisplays = frameDisplays.OrderBy(f => f.gameObject.name).ToArray();
		foreach(Transform t in transform) {
			t.gameObject.SetActive(false);
		}
	} 

	public void Display(Game game)
	{
		for(int i = 0; i < Game.FRAMES; i++) {
			frameDisplays[i].Display(game[i], game.GetFrameScore(i));
		}
		ScoreLabel.text = game.Score.ToString();
		foreach(Transform t in transform) {
			t.gameObject.SetActive(true);
		}
		var lb = game.LastBall;
		// Strike is checked before spare, then any knocked pins, and otherwise the roll is a miss.
		var result = 
			lb.IsStrike() ? Result.Strike :
			lb.IsSpare() ? Result.Spare :
			lb.AsSimple().Score > 0 ? Result.Simple : Result.Miss;
		ResultAnimation.Play(result);
	}
}
