/*
 * Runs a paged cut-scene for the selected pack. Start picks the Dialogues_Data whose pack matches
 * LVL.gate.PackSelect, localizes its pages, and sets the animator, background and quest item. Any
 * key advances a page unless an item step is pending or input is locked; the Open and UseItem
 * clicks clear those item steps. fNextPage shows each page's text and animation, can auto-advance
 * after autoClick seconds, and locks input for lockScreen seconds. After the last page, fFinish
 * records the dialogue as seen, saves, and loads the level or the map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dialogues_Controller : MonoBehaviour
{
	public GameObject MainTeme;
	public Text showText;
	public Text buttonText;
	public GameObject[] questItem;
	public SpriteRenderer background;
	public Dialogues_Data[] data;
	public Animator anim;
	public int page;
	/// <summary>
	/// Set on reaching the page at itemPage and cleared by fUseItem. While it is set, keys do not
	/// advance.
	/// </summary>
	private bool itemActive;
	/// <summary>
	/// Set one page earlier, when page itemPage - 1 is shown, and cleared by fOpen. For example,
	/// with itemPage 3, Open is needed on page 2 and UseItem on page 3.
	/// </summary>
	private bool itemOpen;
	private bool lockScreen;
	private int index;
	public Animator winAnim;
	public AudioSource winSound;

	private void Start()
	{
		this.buttonText.text = Localizator.fGetText("dialog_txt_button");
		for (int i = 0; i < this.data.Length; i++)
		{
			if (LVL.gate.PackSelect == this.data[i].pack)
			{
				// Keeps the last match. With no match, index stays 0 and the first data entry
				// plays.
				this.index = i;
			}
		}
		this.data[this.index].fPrepare();
		this.anim.runtimeAnimatorController = this.data[this.index].controller;
		this.background.sprite = this.data[this.index].background;
		this.questItem[this.data[this.index].itemActive].SetActive(true);
		this.fNextPage();
		// The last data entry also plays the win animation and sound.
		if (this.index == this.data.Length - 1)
		{
			this.winAnim.Play("win_start");
			this.winSound.Play();
		}
		if (Audio_GriddleMusick.gate == null)
		{
			UnityEngine.Object.Instantiate<GameObject>(this.MainTeme);
		}
	}

	private void Update()
	{
		// Debug keys: 9 reloads the dialogue scene, and Keypad0 finishes it at once.
		if (Input.GetKeyDown(KeyCode.Keypad9) || Input.GetKeyDown("9"))
		{
			SceneManager.fLoadScene(Scenes.dialogue);
		}
		if (Input.GetKeyDown(KeyCode.Keypad0))
		{
			this.fFinish();
		}
		if (Input.anyKeyDown && !this.itemActive && !this.itemOpen && !this.lockScreen)
		{
			this.fNextPage();
		}
	}

	private void fNextPage()
	{
		// Cancels a pending auto-advance, so a manual advance does not also trigger the timed one.
		base.CancelInvoke("fNextPage");
		if (this.page < this.data[this.index].pages.Length)
		{
			if (this.page == this.data[this.index].itemPage)
			{
				this.itemActive = true;
			}
			if (this.page == this.data[this.index].itemPage - 1)
			{
				this.itemOpen = true;
			}
			if (this.data[this.index].pages[this.page].text.Length > 0)
			{
				this.showText.text = this.data[this.index].pages[this.page].text;
			}
			if (this.data[this.index].pages[this.page].animation.Length > 0)
			{
				this.anim.Play(this.data[this.index].pages[this.page].animation);
			}
			if (this.data[this.index].pages[this.page].autoClick > 0f)
			{
				base.Invoke("fNextPage", this.data[this.index].pages[this.page].autoClick);
			}
			// Stops the previous lock coroutine, so its earlier timeout cannot unlock the new page
			// early.
			base.StopAllCoroutines();
			base.StartCoroutine(this.fLockScreen(this.data[this.index].pages[this.page].lockScreen));
			this.page++;
		}
		else
		{
			this.fFinish();
		}
	}

	private IEnumerator fLockScreen(float timeout)
	{
		this.lockScreen = true;
		yield return new WaitForSeconds(timeout);
		this.lockScreen = false;
	}

	public void fClick(string signature)
	{
		if (signature == "Open")
		{
			this.fOpen();
			return;
		}
		if (signature == "UseItem")
		{
			this.fUseItem();
			return;
		}
	}

	private void fOpen()
	{
		if (!this.itemOpen || this.lockScreen)
		{
			return;
		}
		AudioManager.gate.fPlaySound(AudioKeys.dialogClick);
		this.itemOpen = false;
		this.fNextPage();
	}

	private void fUseItem()
	{
		if (!this.itemActive || this.lockScreen)
		{
			return;
		}
		AudioManager.gate.fPlaySound(AudioKeys.dialogKey);
		this.itemActive = false;
		this.fNextPage();
	}

	public void fFinish()
	{
		LVL.gate.Dialogues[this.index] = true;
		ProfilerSaver.fSaveDialogues();
		ProfilerSaver.fSaveFile();
		// Stores Null as the last scene here, while OnApplicationQuit stores Dialogue when the app
		// quits mid-scene.
		ProfilerLevelProgress.fSaveLastScene("Null");
		// Goes to the level unless the selected level is the pack's last one; in that case it
		// returns to the map.
		if (LVL.gate.LevelSelect != LVL.gate.LevelsInPack - 1)
		{
			SceneManager.fLoadScene(Scenes.level);
			return;
		}
		SceneManager.fLoadScene(Scenes.map);
	}

	private void OnApplicationQuit()
	{
		ProfilerSaver.fSaveLevels();
		ProfilerSaver.fSaveFile();
		ProfilerLevelProgress.fSaveLastScene("Dialogue");
		UnityEngine.Object.Destroy(this);
	}
}
