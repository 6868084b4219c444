/*
 * Gives debug hotkeys that change progress, money, hints, lives and trophies. Each action saves
 * through ProfilerSaver, then reloads the map or refreshes the affected UI. Start removes the
 * component unless Status.useCheats is set. Update maps F1 and the numpad keys to the actions;
 * some run only for a given activeScene or while the level-select window is open. lvlCur must be
 * filled by fStart before the map actions that index it. OnGUI draws the key help from txt and, on
 * mobile, a button that toggles the cheat panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Cheats : MonoBehaviour
{
	private const int ADD_MONEY = 50000;
	public Transform cam;
	public GameObject Shop;
	public Shop_ButtonEngine SBE;
	public GUI_MapMoney GMM;
	public GameObject selectLevel;
	public GriddleValidation GV;
	public GameObject cheat;
	private int i;
	private int[] lvlCur;
	private int[] lvlMax;
	public string activeScene;
	/// <summary>
	/// Help lines drawn by OnGUI at y = 20 + index × 20, so index 0 sits at 20 and index 10 at 220.
	/// </summary>
	private string[] txt = new string[]
	{
		"F1 - скрыть/показать",
		"Numpad 0 - пройти левел",
		"Numpad 1 - добавить 50000 денег",
		"Numpad 2 - пройти последний пак(3 звезды/уровень)",
		"Numpad 3 - пройти последний пак(1 звезда/уровень)",
		"Numpad 4 - добавить по 10 подсказок каждого типа",
		"Numpad 5 - пройти выбраный пак на 3 звезды/уровень(работает в окне выбора уровня)",
		"Numpad 6 - добавить 5 жизней",
		"Numpad 7 - пройти все паки на 3 звезды/уровень",
		"Numpad 8 - получить все трофеи",
		"Numpad 9 - удалить все сейвы (работает с карты)"
	};

	private void Awake()
	{
		// LevelMax is read in Awake; lvlCur is set in fStart, which GUI_Map broadcasts on the map.
		this.lvlMax = LVL.gate.LevelMax;
	}

	private void fStart()
	{
		this.lvlCur = LVL.gate.fGetLevelMax();
	}

	private void Start()
	{
		if (!Status.useCheats)
		{
			// Destroys only this component, not its GameObject, so the hotkeys stop while the
			// object stays.
			UnityEngine.Object.Destroy(this);
		}
	}

	private void Update()
	{
		if (Input.GetKeyDown("f1"))
		{
			Status.showCheats = !Status.showCheats;
		}
		// Keypad0 finishes the level only when not paused, in the level scene, and while the grid
		// is not already finished.
		if (!Status.onPause && Input.GetKeyDown(KeyCode.Keypad0) && this.activeScene == Scenes.level && !Griddle.gate.finish)
		{
			this.fFinishLevel();
		}
		if (Input.GetKeyDown(KeyCode.Keypad1))
		{
			this.fAddMoney();
		}
		if (Input.GetKeyDown(KeyCode.Keypad2) && this.activeScene == Scenes.map)
		{
			this.fFinishLast(3);
		}
		if (Input.GetKeyDown(KeyCode.Keypad3) && this.activeScene == Scenes.map)
		{
			this.fFinishLast(1);
		}
		if (Input.GetKeyDown(KeyCode.Keypad4))
		{
			this.fAddHints();
		}
		if (Input.GetKeyDown(KeyCode.Keypad5) && this.selectLevel != null && this.selectLevel.activeInHierarchy)
		{
			this.fFinishSelect();
		}
		if (Input.GetKeyDown(KeyCode.Keypad6))
		{
			this.fAddLifes();
		}
		if (Input.GetKeyDown(KeyCode.Keypad7) && this.activeScene == Scenes.map && this.lvlCur != this.lvlMax)
		{
			this.fFinishAll();
		}
		if (Input.GetKeyDown(KeyCode.Keypad8))
		{
			this.fAddTrophies();
		}
		if (Input.GetKeyDown(KeyCode.Keypad9) && this.activeScene == Scenes.map)
		{
			this.fDeleteSave();
		}
	}

	public void fAddMoney()
	{
		LVL.gate.Money += ADD_MONEY;
		TrophiesController.fAddMoney(ADD_MONEY);
		ProfilerSaver.fSaveShop();
		ProfilerSaver.fSaveTrophies();
		ProfilerSaver.fSaveFile();
		if (this.SBE != null && this.Shop.activeInHierarchy)
		{
			this.SBE.fReload();
		}
		if (this.GMM != null)
		{
			this.GMM.fShowMoney();
		}
	}

	public void fFinishAll()
	{
		// Gives every level of every pack full stars and opens it. It then calls fNextLevel on
		// each pack's last level and checks the hint trophy once per pack, before saving and
		// reloading the map with the next-pack animation.
		for (int i = 0; i < LVL.gate.PackCount; i++)
		{
			for (int j = 0; j < LVL.gate.LevelsInPack; j++)
			{
				LVL.gate.LevelStars[i, j] = LVL.StarsCount;
				LVL.gate.LevelOpen[i, j] = true;
			}
			LVL.gate.fNextLevel(i, LVL.gate.LevelsInPack - 1);
			TrophiesController.fCheckUnHint(0);
		}
		ProfilerSaver.fSaveLevels();
		ProfilerSaver.fSaveTrophies();
		ProfilerSaver.fSaveFile();
		this.fReload(true);
	}

	public void fFinishLast(int stars)
	{
		// Index 0 of lvlCur is used as the pack and index 1 as the start level, so this fills from
		// that level to the end of the pack.
		this.fAddStars(this.lvlCur[1], this.lvlCur[0], stars);
	}

	public void fFinishSelect()
	{
		// Starts at level 0, so the whole selected pack gets StarsCount stars.
		this.fAddStars(0, LVL.gate.PackSelect, LVL.StarsCount);
	}

	public void fAddHints()
	{
		// Adds 10 to each of the three hint types, 30 in total, which is the amount reported to
		// the trophies.
		for (int i = 0; i < 3; i++)
		{
			LVL.gate.Hints[i] += 10;
		}
		TrophiesController.fAddHints(30);
		ProfilerSaver.fSaveShop();
		ProfilerSaver.fSaveTrophies();
		ProfilerSaver.fSaveFile();
		if (SceneManager.fGetActiveSceneName() == Scenes.level)
		{
			Griddle_Button_Menu.gate.fHintsCount();
		}
	}

	public void fAddLifes()
	{
		// Adds LifesMax on top of the current count. Nothing here caps the result.
		LVL.gate.Lifes += LVL.gate.LifesMax;
		TrophiesController.fAddLifes();
		ProfilerSaver.fSaveShop();
		ProfilerSaver.fSaveTrophies();
		ProfilerSaver.fSaveFile();
	}

	public void fAddTrophies()
	{
		foreach (Trophie trophie in TrophiesController.trophies)
		{
			// Sets each trophy's progress to its target. The save below stores that.
			trophie.amount = trophie.amountToGet;
		}
		ProfilerSaver.fSaveTrophies();
		ProfilerSaver.fSaveFile();
	}

	public void fDeleteSave()
	{
		// Deletes the current profile and selects another (which saves the header), then goes back
		// to the main menu, which loads it.
		ProfilerSystems.fDeleteCurrentProfile();
		ProfilerSystems.fSetSelectProfile();
		SceneManager.fLoadScene(Scenes.mainMenu);
	}

	public void fFinishLevel()
	{
		// Every cell gets the same delay of 0 before GV validates the grid.
		float delay = 0f;
		for (int i = 0; i < Griddle.gate.girdSize[0]; i++)
		{
			for (int j = 0; j < Griddle.gate.girdSize[1]; j++)
			{
				Griddle.gate.cellsScript[i, j].fLetsPaintToltip(delay);
			}
		}
		this.GV.fValidate();
		// Disabling the component stops Update, so no further keys are handled in this scene.
		base.enabled = false;
	}

	/// <summary>
	/// Sets levels start through LevelsInPack - 1 of the pack to the given stars and opens them. It
	/// then advances past the pack's last level, saves levels and trophies, and reloads the map.
	/// </summary>
	private void fAddStars(int start, int pack, int star)
	{
		if (this.lvlCur != this.lvlMax)
		{
			for (int i = start; i < LVL.gate.LevelsInPack; i++)
			{
				LVL.gate.LevelStars[pack, i] = star;
				LVL.gate.LevelOpen[pack, i] = true;
			}
			LVL.gate.fNextLevel(pack, LVL.gate.LevelsInPack - 1);
			ProfilerSaver.fSaveLevels();
			ProfilerSaver.fSaveTrophies();
			ProfilerSaver.fSaveFile();
			this.fReload(true);
		}
	}

	private void fReload(bool anim)
	{
		// Tells the map scene whether to play the next-pack animation when it loads.
		LVL.gate.NextPackAnim = anim;
		SceneManager.fLoadScene(Scenes.map);
	}

	private void OnGUI()
	{
		if (Status.showCheats)
		{
			for (this.i = 0; this.i < this.txt.Length; this.i++)
			{
				GUI.Label(new Rect(20f, 20 + this.i * 20, 800f, 50f), "<color=#ff0000>" + this.txt[this.i] + "</color>");
			}
		}
		// The C button toggles the cheat panel object; fBack hides it again.
		if (Status.isMobile && GUI.Button(new Rect(10f, 10f, 50f, 50f), "C"))
		{
			this.cheat.SetActive(!this.cheat.activeInHierarchy);
		}
	}

	public void fBack()
	{
		this.cheat.SetActive(false);
	}
}
