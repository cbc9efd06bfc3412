/*
 * Show copies this popup under a UI root and writes the score into the copy's label.
 */
using UnityEngine;

public class Finish : Popup {
	public UILabel ScoreLabel;

	public void Show (UIRoot root, int score) {
		var popup = NGUITools.AddChild(root.gameObject, gameObject).GetComponent<Finish>();
		popup.ScoreLabel.text = score.ToString();
	}
}
