/*
 * Level button: on injection it shows the level's button sprite, and clicking stores the level and
 * opens Select Ball.
 */
using UnityEngine;
using UnJect;

[RequireComponent(typeof(UI2DSprite))]
[RequireComponent(typeof(ClickyUIButton))]
[RequireComponent(typeof(Injector))]
public class BowlingLevelButton : MonoBehaviour {

	public Skins.Level Level;
	[InjectByType]
	UI2DSprite sprite;
	[InjectByType]
	ClickyUIButton button;

	void OnInject() {
		// This local shadows the field and feeds both the displayed sprite and the button's normal
		// sprite.
		var sprite = Level.ButtonSprite();
		this.sprite.sprite2D = sprite;
		button.normalSprite2D = sprite;
		EventDelegate.Add(button.onClick, OnClick);
	}

	void OnClick() {
		SkinLoader.Level = Level;
		Application.LoadLevel("Select Ball");
	}
}
