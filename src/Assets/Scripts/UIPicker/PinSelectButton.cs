/*
 * Pin picker button: it stores the pin in SkinLoader.Pin, opens Game, shows the pin button sprite,
 * and is enabled per GameSettings.
 */
using UnityEngine;

public class PinSelectButton : ItemSelectButton<Skins.Pin> {

	protected override string NextScene {
		get {
			return "Game";
		}
	}

	protected override void SelectItem (Skins.Pin pin)
	{
		SkinLoader.Pin = pin;
	}

	protected override bool IsPurchased(Skins.Pin pin) {
		return GameSettings.IsPurchased(pin);
	}

	protected override Sprite GetSprite (Skins.Pin pin)
	{
		return pin.ButtonSprite();
	}
}
