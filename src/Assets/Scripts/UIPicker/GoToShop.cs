/*
 * Records the current scene index, then loads Coin Shop.
 */
using UnityEngine;

public class GoToShop : MonoBehaviour {
	public static int PreviousScene { get; private set; }
	public void Go() {
		PreviousScene = Application.loadedLevel;
		Application.LoadLevel("Coin Shop");
	}
}
