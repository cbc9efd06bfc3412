/*
 * Base for picker buttons over skin items. Start enables the button only if PurchasedByDefault is
 * set or the subclass reports the item purchased, and uses the subclass sprite for both the widget
 * and the normal button state. Clicking stores the item through SelectItem and loads NextScene.
 */
using UnityEngine;

[RequireComponent(typeof(UI2DSprite))]
[RequireComponent(typeof(ClickyUIButton))]
public abstract class ItemSelectButton<T> : MonoBehaviour {
	public T Item;
	[HideInInspector]
	public bool PurchasedByDefault;

	protected abstract string NextScene { get; }

	protected abstract void SelectItem(T item);
	protected abstract bool IsPurchased(T item);
	protected abstract Sprite GetSprite(T item);
	protected virtual void Start () {
		var button = GetComponent<UIButton>();
		var sprite = GetComponent<UI2DSprite>();
		// PurchasedByDefault short-circuits, so IsPurchased is not called when it is true.
		button.isEnabled = PurchasedByDefault || IsPurchased(Item);
		button.normalSprite2D = sprite.sprite2D = GetSprite(Item);
		EventDelegate.Add(button.onClick, OnClick);
	}

	void OnClick () {
		SelectItem(Item);
		Application.LoadLevel(NextScene);
	}
}
