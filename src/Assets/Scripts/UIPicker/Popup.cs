/*
 * Raises the static IsPresentChanged event with true whenever a popup is enabled and with false
 * whenever one is disabled.
 */
using System;
using UnityEngine;

public class Popup : MonoBehaviour {
	public static event Action<bool> IsPresentChanged;

	void OnEnable () {
		SetPresent(true);
	}

	void OnDisable () {
		SetPresent(false);
	}

	static void SetPresent (bool present) {
		if(IsPresentChanged != null) {
			IsPresentChanged(present);
		}
	}
}
