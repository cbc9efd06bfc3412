/*
 * Button for the level's own pin: it is always enabled, and after the base Start assigns the
 * sprite it resizes the widget to that sprite.
 */
using UnityEngine;

public class DefaultPinSelectButton : PinSelectButton {
	void Awake() {
		Item = SkinLoader.Level.GetPin();
	}

	protected override bool IsPurchased (Skins.Pin pin)
	{
		return true;
	}

	protected override void Start ()
	{
		base.Start ();
		var sprite = GetComponent<UI2DSprite>();
		var rect = sprite.sprite2D.rect;
		// The width and height casts truncate to whole pixels.
		sprite.SetDimensions((int)rect.width, (int)rect.height);
		sprite.ResetAndUpdateAnchors();
	}
}
