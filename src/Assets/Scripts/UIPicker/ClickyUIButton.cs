/*
 * A UIButton that plays its click sound, only while enabled, before the usual click handling.
 */
using UnityEngine;

public class ClickyUIButton : UIButton {
	public AudioClip ClickSound;

	protected override void OnClick () {
		if(isEnabled) {
			NGUITools.PlaySound(ClickSound);
		}
		base.OnClick();
	}
}
