/*
 * Shows the GameSettings coin count in its label on injection; OnCoinsChanged skips the update if
 * the label is missing.
 */
using UnityEngine;
using UnJect;

[RequireComponent(typeof(Injector))]
[RequireComponent(typeof(UILabel))]
public class CoinIndicator : MonoBehaviour {
	[InjectByType]
	UILabel label;

	void OnInject () {
		OnCoinsChanged();
	}
	void OnCoinsChanged() {
		Debug.Log("Coins changed");
		if(label != null) {
			label.text = GameSettings.Coins.ToString();
		}
	}
}
