/*
 * Declares a buyable item with a flag telling whether it can be purchased now.
 */
using UnityEngine;

public interface IPurchasable {
	void Purchase();
	bool CanBePurchased { get; }
}
