/*
 * While enabled, it follows Popup.IsPresentChanged and disables the panel while a popup is
 * present, enabling it again afterwards.
 */
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class DisablePanelOnPopup : MonoBehaviour {
	UIPanel panel;

	void Awake() {
		panel = GetComponent<UIPanel>();
	}
	public void OnEnable() {
		Popup.IsPresentChanged += OnPopupPresentChanged;
	}
	/// <summary>
	/// Unsubscribing here stops the static event from calling this component while it is disabled.
	/// </summary>
	public void OnDisable() {
		Popup.IsPresentChanged -= OnPopupPresentChanged;
	}

	void OnPopupPresentChanged (bool present)
	{
		panel.enabled = !present;
	}
}
