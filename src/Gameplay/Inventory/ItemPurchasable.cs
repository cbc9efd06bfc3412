/*
 * Base for shop items. Awake shows the price. Purchase deducts the coins and broadcasts
 * OnItemPurchased only when the coins cover the price and the subclass's AddItem succeeds.
 */
using UnityEngine;
using Util;

public abstract class ItemPurchasable : MonoBehaviour, IPurchasable {

    public int Price;
    public UILabel PriceLabel;

    protected virtual void Awake() {
        PriceLabel.text = Price.ToString();
    }

    protected abstract bool AddItem();

    public virtual bool CanBePurchased {
        get { return GameSettings.Coins >= Price; }
    }

    public void Purchase() {
        if (!CanBePurchased || !AddItem())
            return;
        GameSettings.Coins -= Price;
        Unity.BroadcastAll("OnItemPurchased");
    }
}
