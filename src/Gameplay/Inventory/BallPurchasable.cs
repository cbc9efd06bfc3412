/*
 * A shop entry for a ball skin. Its sprite comes from Skins and its purchase flag from
 * GameSettings.
 */
using UnityEngine;

public class BallPurchasable : BowlingItemPurchasable<Skins.Ball> {

    public override Sprite GetSprite() {
        return Skins.ButtonSprite(Item);
    }

    public override bool IsPurchased {
        get { return GameSettings.IsPurchased(Item); }
    }
}
