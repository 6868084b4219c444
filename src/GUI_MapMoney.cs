/*
 * Shows LVL.gate.Money as text on Start and each time fShowMoney runs.
 */
using UnityEngine;

public class GUI_MapMoney : MonoBehaviour {
    public UnityEngine.UI.Text money;

    void Start()
    {
        fShowMoney();
    }

    public void fShowMoney()
    {
        money.text = LVL.gate.Money+"";
    }
}
