/*
 * Holds one pack's cut-scene setup. fPrepare fills each page's text from its key, replacing %s
 * with a space plus ProfilerData.selectProfile, or sets empty text when there is no key.
 */
using System;
using UnityEngine;

[Serializable]
public class Dialogues_Data
{
	public int pack;
	public int itemPage;
	public int itemActive;
	public RuntimeAnimatorController controller;
	public Sprite background;
	public Dialogues_Pages[] pages;

	public void fPrepare()
	{
		for (int i = 0; i < this.pages.Length; i++)
		{
			if (this.pages[i].key.Length > 0)
			{
				this.pages[i].text = Localizator.fGetRegexText(this.pages[i].key, "%s", " " + ProfilerData.selectProfile);
			}
			else
			{
				this.pages[i].text = string.Empty;
			}
		}
	}
}
