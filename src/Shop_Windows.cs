/*
 * Pairs a desktop object and a mobile object for one shop window.
 */
using UnityEngine;

[System.Serializable]
public class Shop_Windows {
	public string key;
    public GameObject pc;
    public GameObject mobile;
}
