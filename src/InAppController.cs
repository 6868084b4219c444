/*
 * Wraps Unibiller purchases on mobile. It persists across scenes, records in canBuy whether the
 * store initialised, and forwards completed purchases to the IBuy set as subscribedScript. On
 * other platforms it removes itself after setting gate.
 */
using UnityEngine;

public class InAppController : MonoBehaviour {

    public static InAppController gate;
    public IBuy subscribedScript;
    [HideInInspector]public bool canBuy;                                        // флаг инициализации окна покупок

    void Start()
    {
        gate = this;
        if (!Status.isMobile)
        {
            Destroy(this);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            Unibiller.onBillerReady += onBillerReady;
            Unibiller.onPurchaseCancelled += onCancelled;
            Unibiller.onPurchaseFailed += onFailed;
            Unibiller.onPurchaseCompleteEvent += onPurchased;
            Unibiller.Initialise();                                             // запуск окна покупок
        }
    }

    /// <summary>
    /// The result arrives later through onPurchased.
    /// </summary>
    public void fPurchase(string s)                                            // покупка продукта
    {                
        Unibiller.initiatePurchase(s);
    }

    //called when Unibill has initialised
    void onBillerReady(UnibillState state)
    {
        if (state == UnibillState.SUCCESS)
        {
            canBuy = true;
        }
        else
        {
            canBuy = false;
        }
    }

    //called when a purchase completes succesfully
    void onPurchased(PurchaseEvent e)
    {
        // With no subscriber, a completed purchase goes nowhere; GUI_Map_FreeWorld subscribes when
        // its window opens.
        if (subscribedScript != null)
        {
            subscribedScript.OnBuySuccess(e);
        }
    }
    // покупка отменена
    void onCancelled(PurchasableItem item)
    {
    }
    //called when a purchase fails
    void onFailed(PurchasableItem item)
    {
    }
}
