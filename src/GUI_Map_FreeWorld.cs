using UnityEngine;

/// <summary>
/// Opens levels for a watched video or all levels for a purchase. While its window is shown, it is
/// the subscriber for both.
/// </summary>
public class GUI_Map_FreeWorld : MonoBehaviour, IVideo, IBuy
{
    public GameObject shopWindow;
    public GameObject noVideo;
    public string purchaseId;

    public void fShowWindow(bool show)                      //открытие/закрытие окна разблокировки уровней за видео/покупки
    {
        shopWindow.SetActive(show);
        if (show)
        {
            // Subscribing when the window opens sends the video and purchase results here and not
            // to an earlier window.
            InAppController.gate.subscribedScript = this;
            Ad_VideoMediator.gate.subscribedScript = this;
        }
    }

    public void fBuyLevel()                                 //разблокировка за видео
    {
        if (!Ad_VideoMediator.gate.fShowVideo())
        {
            noVideo.SetActive(true);                       // если реклама не подгрузилась
        }
    }
    public void OnVideoSuccess()                            //после просмотра видео
    {
        LVL.gate.fBuyLevel();                               //открываем уровень
        fSave();                                            //обновляем сохранение и закрываем окно
    }

    public void fBuyAll()
    {
        InAppController.gate.fPurchase(purchaseId);
    }                            //открытие всех уровней за деньги

    public void OnBuySuccess(PurchaseEvent e)               //после успешной покупки
    {
        LVL.gate.fBuyAll();                                 //открываем все уровни
        fSave();                                            //обновляем сохранение и закрываем окно
    }

    private void fSave()
    {
        ProfilerSaver.fSaveLevels();
        ProfilerSaver.fSaveFile();
        fShowWindow(false);
    }
}
