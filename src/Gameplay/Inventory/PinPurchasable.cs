/*
 * A shop entry for a pin skin. After setup it resizes its sprite widget to the sprite's aspect
 * ratio.
 */
using UnityEngine;

public class PinPurchasable : BowlingItemPurchasable<Skins.Pin> {

    public override Sprite GetSprite() {
        return Skins.ButtonSprite(Item);
    }

    public override bool IsPurchased {
        get { return GameSettings.IsPurchased(Item); }
    }

    protected override void Awake() {
        base.Awake();

        Rect rect = ItemSprite.sprite2D.rect;
        // Keeps the height and derives the width. Example: height 100 and a 50×200 sprite give a
        // width of 25.
        int width = (int)(ItemSprite.height * rect.width / rect.height);
        ItemSprite.SetDimensions(width, ItemSprite.height);
        ItemSprite.ResetAndUpdateAnchors();
    }
}
