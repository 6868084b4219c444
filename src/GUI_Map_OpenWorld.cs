/*
 * Drives the dialog that offers to unlock a world. Start picks the freemium or premium price table
 * and then refreshes the dialog. Later activations refresh it again through OnEnable. Each refresh
 * enables the OK button only when LVL.gate.Money covers the price of worldClicked, and writes two
 * localized lines showing the world cost and the price.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_Map_OpenWorld : MonoBehaviour
	{
        public Text openText;
        public GUI_ButtonState buttonOk;
        [HideInInspector]
        public int worldClicked;
        [HideInInspector]
        public int[] prices;
        public int[] pricesPremium = new int[5];
        public int[] pricesFreemium = new int[5];

        private void OnEnable()
        {
            // OnEnable runs before Start on the first activation, when prices is still empty, so
            // the refresh waits for Start to fill the table.
            if (prices.Length == 0)
                return;
            fShow();
        }

        void Start () 
		{

            if(Status.isFreemium)
                fSetFreemium();
            else
                fSetPremium();

            fShow();
        }

        void fSetPremium()
        {
            // The copy loop builds a new array, so the prices table is separate from the
            // configured tables.
            prices = new int[pricesPremium.Length];
            for (int i = 0; i < prices.Length; i++)
            {
                prices[i] = pricesPremium[i];
            }
        }

        void fSetFreemium()
        {
            prices = new int[pricesFreemium.Length];
            for (int i = 0; i < prices.Length; i++)
            {
                prices[i] = pricesFreemium[i];
            }
        }

        void fShow()
        {
            if (LVL.gate.Money >= prices[worldClicked])
                buttonOk.OnEnable();
            else
                buttonOk.OnDisable();

            openText.text = Localizator.fGetRegexText("map_dlg_lock_currency_virtual_0", "%s", string.Empty + LVL.gate.WorldCost[worldClicked]) + "\n" + Localizator.fGetRegexText("map_dlg_lock_currency_virtual_1", "%s", string.Empty + prices[worldClicked]);
        }
	}
