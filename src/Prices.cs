/*
 * Loads the Prices XML resource, picks the child named by the root's valute attribute, and copies
 * the value attributes of its Price_1 to Price_3 children into prices.
 */
using UnityEngine;
using System.Xml;

public static class Prices {

	public static string[] prices = new string[3];

	public static void fSetPrices() {
		XmlDocument doc = new XmlDocument();
		TextAsset asset = (TextAsset)Resources.Load("Prices");
		doc.LoadXml(asset.text);
		XmlElement e = (XmlElement)doc.FirstChild;
		var node = doc.FirstChild.SelectSingleNode(e.GetAttribute("valute"));
        for (int i = 0; i < prices.Length; i ++) {
            e = (XmlElement)node.SelectSingleNode("Price_" + (i + 1));
            prices[i] = e.GetAttribute("value");
        }
	}
}
