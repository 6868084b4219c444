/*
 * One shop offer's settings as set in the inspector: its object, price label, prices per build,
 * and whether each build shows the price.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Shop_PriceList {
	public string key;
	public GameObject itemObject;
	public Text priceText;
    public int index;
	public int addCount;
    [Header("Prices")]
    public int pricePremium;
    public int priceFreemium;
    public float priceGold;
    [Header("Enables")]
    public bool enabledPremium;
    public bool enabledFreemium;
}
