/*
 * Loads the scene index that GoToShop recorded, which is 0 if it was never set.
 */
using UnityEngine;

public class LeaveShop : MonoBehaviour {
	public void Leave() {
		Application.LoadLevel(GoToShop.PreviousScene);
	}
}
