/*
 * Runs the shop: it prices items from Shop_PriceList entries, charges in-game money, grants the
 * bought lives, hints or mistakes, and starts store purchases and rewarded videos. Item codes
 * index itemPrice, which holds the lives, hints and mistakes prices in that order; gold is bought
 * with real money, and its prices come from Prices instead. Every completed purchase goes through
 * fBuyed, which saves shop and trophy data to disk, refreshes the display and shows the thank-you
 * window. While that window or the no-money window is open, further buy clicks are ignored. Store
 * and video results return through OnBuySuccess and OnVideoSuccess once OnEnable has subscribed
 * this script.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Shop_ButtonEngine : MonoBehaviour, IVideo, IBuy {

    /// <summary>
    /// Coins granted for each watched video.
    /// </summary>
    private const int REWARD = 250;

    public GameObject ShopObject;
    public GameObject ThankYou;
    public GameObject noMoney;
    public GameObject connectionErrorWindow;
    public Text textMoney;
    public Shop_PriceList[] lifes;
    public Shop_PriceList[] mistakes;
    public Shop_PriceList[] hints;
    public Shop_PriceList[] gold;
    public GameObject freeMoney;
    /// <summary>
    /// Built in Start. Its length also counts the gold entries, but only lives, hints and mistakes
    /// are filled, so the gold slots stay 0.
    /// </summary>
    int[] itemPrice;
    public GameObject lock_Free;
    public GameObject lock_Pay;
    public GameObject[] lock_mobile;
    public Shop_ButtonController SBC;
    public LifeController LC;
    public GameObject tutorialBack;
    public GameObject tutorialBlocks;
    public GameObject tutorialHintOne;
    public Trophies_GUI TGUI;

    /// <summary>
    /// Static, so the tutorial hint state survives the shop being disabled and re-enabled.
    /// </summary>
    public static bool hintBuyed = false;
    public static bool hintClicked = false;

    /// <summary>
    /// Store product ids, matched by index with the gold entries in OnBuySuccess.
    /// </summary>
    private string[] purchaseId = new string[3] {"u_gold_0","u_gold_1", "u_gold_3"};

    public GUI_MapMoney MM; 

    private void OnEnable() {
        // itemPrice is null before Start, so the first enable skips the reload and Start performs
        // it instead.
        if(itemPrice != null)
            fReload();
        // Registers this script to receive purchase and video callbacks, replacing any earlier
        // subscriber.
        InAppController.gate.subscribedScript = this;
        Ad_VideoMediator.gate.subscribedScript = this;
        if(Tutorial_Static.enable)
            tutorialBlocks.SetActive(true);
        if(hintBuyed) {
            tutorialBack.SetActive(false);
            tutorialHintOne.SetActive(true);
        }
    }

    private void Start() {
        // Sized for all four lists; e.g. 2 lives, 3 hints, 3 mistakes and 3 gold entries give 11
        // slots.
        itemPrice = new int[lifes.Length+hints.Length+mistakes.Length+gold.Length];
        fSetPrices();
        freeMoney.SetActive(Status.isFreemium);
        lock_Free.SetActive (true);
        lock_Pay.SetActive  (!Status.isFreemium);
        if (Status.isMobile) {
            foreach (var lockObject in lock_mobile)
                lockObject.SetActive(false);
        }  
        fReload();
    }

    private void fSetPrices() {
        // The offsets lay out lives first, then hints, then mistakes.
        fSetPrice(lifes, 0);
        fSetPrice(hints, lifes.Length);
        fSetPrice(mistakes, lifes.Length + hints.Length);
        for (int i = 0; i < gold.Length; i++) {
            // Gold shows the store's price strings, matched to the gold entries by index, so
            // Prices.fSetPrices must have filled them first.
            gold[i].priceText.text = Prices.prices[i];
        }
    }

    private void fSetPrice(Shop_PriceList[] priceList, int offset) {
        for (int i=0; i < priceList.Length; i++) {
            // Price and visibility depend on whether the build is freemium or premium. A disabled
            // entry keeps its price in itemPrice but shows an empty label.
            var price = Status.isFreemium ? priceList[i].priceFreemium : priceList[i].pricePremium;
            itemPrice[offset + i] = price;
            var isEnable = Status.isFreemium ? priceList[i].enabledFreemium : priceList[i].enabledPremium;
            priceList[i].priceText.text = isEnable ? price + string.Empty : string.Empty;
        }
    }

    // Обновление магазина
    public void fReload() {
        fReloadItems();
        fReloadTextMoney();
    }

    private void fReloadTextMoney() {
        textMoney.text = LVL.gate.Money + string.Empty;
    }

    private void fReloadItems() {
        // Покупка жизней
        for (int i = 0; i < lifes.Length; i++) {
            // Life offers show only while lives are below the maximum.
            lifes[i].itemObject.SetActive(LVL.gate.Lifes < LVL.gate.LifesMax);
        }
        // Покупка оплошностей
        if (!Status.isMobile)
        for (int i = 0; i < mistakes.Length; i ++) {
            // On desktop, a mistakes offer shows only while the current mistake count is below
            // that entry's index; e.g. with index 5, a count of 5 hides it.
            mistakes[i].itemObject.SetActive(LVL.gate.Mistakes < mistakes[i].index);
        }
    }

    public void fSwitch(int item) {
        if(ThankYou.activeInHierarchy || noMoney.activeInHierarchy) { return;} // ignore buy events, while thanks etc
        // During the tutorial on level 1, the first hint-cell purchase is free and is handled by
        // fBuyTutorialHint.
        if(Tutorial_Static.enable && LVL.gate.LevelSelect == 1 && item == (int)Item.HINT_CELL && !hintBuyed) { fBuyTutorialHint(); return; }
        // Средства не исчерпаны?
        if(item < itemPrice.Length) {
            if(itemPrice[item] > LVL.gate.Money) {
                noMoney.SetActive(true);
                return;
            }
            // Money is deducted before the item switch runs, and codes at or beyond
            // itemPrice.Length are not charged.
            LVL.gate.Money -= itemPrice[item];
        }
        switch((Item)item) {
            case Item.LIFE: fBuyLife(); break;
            case Item.ALL_LIFES: fBuyAllLifes(); break;
            case Item.HINT_CELL: fBuyHints(0); break;
            case Item.HINT_LINE: fBuyHints(1); break;
            case Item.HINT_BLOCK: fBuyHints(2); break;
            case Item.MISTAKES_0: fBuyMistakes(mistakes[0].addCount); break;
            case Item.MISTAKES_1: fBuyMistakes(mistakes[1].addCount); break;
            case Item.MISTAKES_2: fBuyMistakes(mistakes[2].addCount); break;
            case Item.GOLD_0: fBuyMoney(purchaseId[0]); break;
            case Item.GOLD_1: fBuyMoney(purchaseId[1]); break;
            case Item.GOLD_2: fBuyMoney(purchaseId[2]); break;
            // Back and free money return early, which skips the sound, the trophy checks and the
            // hiding of buttons.
            case Item.BACK: fBack(); return;
            case Item.FREE_MONEY: fFreeMoney();  return;
        }  
        AudioManager.gate.fPlaySound(AudioKeys.trophies);
        // Достижение ОС
        if (!TGUI.fCheck(11)) {
            TGUI.fCheck(12);        
        }
        // Скрытие кнопок
        SBC.fHideAll();
    }

    void fBuyTutorialHint() {
        // Grants a cell hint without charging money and stores both the hint flag and the level
        // data before fBuyed saves the file.
        LVL.gate.Hints[0] += 1;
        TrophiesController.fAddHints(1);
        ProfilerSaver.fSaveTutorialHint();
        ProfilerSaver.fSaveLevels();
        hintBuyed = true;
        tutorialBack.SetActive(false);
        tutorialHintOne.SetActive(true);
        fBuyed();
        AudioManager.gate.fPlaySound(AudioKeys.trophies);
        SBC.fHideAll();
    }

    void fBuyLife() {
        // There is no cap here; the life offers are hidden once Lifes reaches LifesMax.
        LVL.gate.Lifes += 1;
        if(LC != null)
            LC.fShowLifes();
        fBuyed();
    }

    void fBuyAllLifes() {
        LVL.gate.Lifes = LVL.gate.LifesMax;
        TrophiesController.fAddLifes();
        if(LC != null)
            LC.fShowLifes();
        fBuyed();
    }

    void fBuyHints(int hintIndex) {
        LVL.gate.Hints[hintIndex] += 1;
        TrophiesController.fAddHints(1);
        fBuyed();
    }

    void fBuyMistakes(int count) {
        // Sets the mistake count to the offer's amount rather than adding to it.
        LVL.gate.Mistakes = count;
        fBuyed();
    }

    void fFreeMoney() {
        // If the video cannot start, an error window is shown; the reward arrives later through
        // OnVideoSuccess.
        if (!Ad_VideoMediator.gate.fShowVideo())
    	    connectionErrorWindow.SetActive(true);
    }

    public void OnVideoSuccess() {
    	LVL.gate.Money += REWARD;
    	fBuyed();
    	// Hides the thank-you window that fBuyed just opened, so a video reward shows no thanks.
    	ThankYou.SetActive(false);
    }

    // Покупка совершена. Отображаем фон благодарности и сохраняем данные
    void fBuyed() {
        ProfilerSaver.fSaveShop();
        ProfilerSaver.fSaveTrophies();
        ProfilerSaver.fSaveFile();
        fReloadItems();
        fReloadTextMoney();
        ThankYou.SetActive(true);
    }

    void fBack() {
        // The shop cannot be closed during the tutorial until the tutorial hint is bought.
        if(Tutorial_Static.enable && !hintBuyed) { return; }

        ShopObject.SetActive(false);
        if(MM != null)
            MM.fShowMoney();
        // Outside the level scene, closing only hides the shop and refreshes the map money.
        if (SceneManager.fGetActiveSceneName() != Scenes.level) {
            return;
        }
        Griddle_Errors.gate.fSetDisable();
        Griddle_Button_Menu.gate.fHintsCount();
        // Показать окно покупки жизней?
        if (Griddle_Button_Menu.gate.buyLifesWindow.activeInHierarchy && LVL.gate.Lifes > 0) {
            // If the buy-lives window was open and lives are now available, that window closes and
            // the game stays paused; otherwise play resumes.
            Griddle_Button_Menu.gate.fShowBuyLifesWindow(false);
            Griddle_Button_Menu.gate.fPause(true);
        } else {
            Griddle_Button_Menu.gate.fPause(false);
        }
    }
    // Кнопка "ОК" при покупку денег
    public void fThankYouOk_Click() {
        ThankYou.SetActive(false);
        hintClicked = true;
    }
    // Кнопка "ОК" при NoMoney
    public void fNoMoneyOk_Click() {
        noMoney.SetActive(false);
    }

    void fBuyMoney(string s) {    	
    	// When the store is unavailable, no purchase is started and a connection error is shown
    	// instead.
    	if (InAppController.gate.canBuy) {
    		InAppController.gate.fPurchase(s);
    	} else {
    		connectionErrorWindow.SetActive(true);
    	}
    }

    public void OnBuySuccess(PurchaseEvent e) {
    	// Adds money from the gold entry at the same index as the purchased id; an unknown id
    	// changes nothing.
    	for (int i = 0; i < purchaseId.Length; i++) {
	        if (e.PurchasedItem.Id == purchaseId[i]) {
    	        LVL.gate.Money += gold[i].addCount;
        	    fBuyed();
            	return;
	        }
        }
    }
}
