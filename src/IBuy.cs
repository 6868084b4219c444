/// <summary>
/// Listener of InAppController, told when a purchase completed.
/// </summary>
public interface IBuy {
    void OnBuySuccess(PurchaseEvent e);
}
