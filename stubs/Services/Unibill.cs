// Stand-in for the Unibill billing SDK (Unibiller and its types), not the real SDK: nothing is paid, every purchase ends cancelled or failed.
using System;
using System.Collections.Generic;

public enum UnibillState { SUCCESS }

public class PurchasableItem
{
    public string Id { get; private set; }

    internal PurchasableItem(string id) { Id = id; }
}

public class PurchaseEvent
{
    public PurchasableItem PurchasedItem { get; private set; }

    internal PurchaseEvent(PurchasableItem item) { PurchasedItem = item; }
}

public static class Unibiller
{
    public static event Action<UnibillState> onBillerReady;
    public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
    public static event Action<PurchasableItem> onPurchaseCancelled;
    public static event Action<PurchasableItem> onPurchaseFailed;

    public static bool initialised;
    /// <summary>Every purchase the game started, by id, in order.</summary>
    public static List<string> purchases = new List<string>();

    public static void Initialise()
    {
        initialised = true;
        if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
    }

    /// <summary>The buyer never pays here: cancelled once initialised, failed before.</summary>
    public static void initiatePurchase(string purchasableId)
    {
        purchases.Add(purchasableId);
        PurchasableItem item = new PurchasableItem(purchasableId);
        if (initialised) { if (onPurchaseCancelled != null) onPurchaseCancelled(item); }
        else if (onPurchaseFailed != null) onPurchaseFailed(item);
    }

    /// <summary>For tests only, never called by the game or the example: completes a purchase of that item.</summary>
    public static void CompletePurchase(string purchasableId)
    {
        if (onPurchaseCompleteEvent != null) onPurchaseCompleteEvent(new PurchaseEvent(new PurchasableItem(purchasableId)));
    }
}
