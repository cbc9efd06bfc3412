/*
 * A base for shop entries stored as flags in GameSettings. Buying an entry sets its flag. Once the
 * flag is set, the entry can't be bought again and the listed components are disabled.
 */
using UnityEngine;

public abstract class BowlingItemPurchasable<T> : ItemPurchasable {

    public UI2DSprite ItemSprite;
    public T Item;

    public MonoBehaviour[] ToDisable;

    public abstract Sprite GetSprite();
    public abstract bool IsPurchased { get; }

    protected override void Awake() {
        base.Awake();
        ItemSprite.sprite2D = GetSprite();
        // Runs in Awake so entries that were already bought start out disabled.
        OnItemPurchased();
    }

    protected override bool AddItem() {
        GameSettings.SetPurchased(Item);
        return true;
    }

    public override bool CanBePurchased {
        get { return base.CanBePurchased && !IsPurchased; }
    }

    public void OnItemPurchased() {
        if (IsPurchased)
            foreach (var item in ToDisable)
                item.enabled = false;
    }
}
