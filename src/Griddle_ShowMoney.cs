/*
 * Shows the money count: the saved total from LVL on mobile, and the current level's Griddle total
 * otherwise. It runs on Awake and whenever fShowMoney is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class Griddle_ShowMoney : MonoBehaviour {
	public static Griddle_ShowMoney gate;

	public Text money;

	void Awake ()
	{
		gate = this;
		fShowMoney ();
	}

	public void fShowMoney ()
	{
		money.text = Status.isMobile ? LVL.gate.Money + "" : Griddle.gate.money + "";	
	}
}
