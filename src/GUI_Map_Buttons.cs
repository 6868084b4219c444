/*
 * Handles the map screen's buttons. Level choices are written into LVL.gate (PackSelect,
 * LevelSelect, fSetLevelWay) before loaderBar starts loading, and refusals open one of GMD's
 * windows instead. fUnlockWorld depends on OW.worldClicked, which fLevelSelect sets. Update keeps
 * the up and down buttons in step with the map's scroll position.
 */
using UnityEngine;

public class GUI_Map_Buttons : MonoBehaviour {
    public Transform cam;
    public UnityEngine.UI.Image[] LevelSprite;
    public GUI_MapData GMD;
    public BackgroundController BC;
    public GUI_Map_OpenWorld OW;
    public GUI_Map_FreeWorld GMFW;
    public LoaderBar loaderBar;
    public GUI_ButtonState Up;                              //ссылки на кнопки вверх и вниз
    public GUI_ButtonState Down;
    public MapMove MM;
    public GameObject shop;
    public GameObject trophies;
    
   
    /// <summary>
    /// Apart from the options check, pack 0 always opens. For other packs the world is pack /
    /// PacksInWorld. With PacksInWorld 4, pack 6 is world 1, so WorldCost[1] or LevelOpen[4, 0]
    /// opens the world. LevelOpen[6, 0] then chooses between level select and LockPack.
    /// </summary>
    public void fLevelSelect(int pack)              //запуск нужного меню выбора уровня
    {
        if (GMD.Options.activeInHierarchy) return;
        AudioManager.gate.fPlaySound(AudioKeys.click);
        if (pack > 0)
        {
            if (LVL.gate.fGetAllStars() >= LVL.gate.WorldCost[pack / LVL.gate.PacksInWorld] || LVL.gate.LevelOpen[(pack / LVL.gate.PacksInWorld) * LVL.gate.PacksInWorld, 0])
            {
                if (LVL.gate.LevelOpen[pack, 0])
                {
                    LVL.gate.PackSelect = pack;
                    GMD.LevelSelect.SetActive(true);
                    GMD.buttonPlay.SetActive(false);
                }
                else
                {
                    GMD.LockPack.SetActive(true);
                }
            }
            else
            {
                // On desktop a closed world stores the clicked world for fUnlockWorld and opens
                // the world lock window; mobile shows the pack lock window.
                if (!Status.isMobile)
                {
                    OW.worldClicked = pack / LVL.gate.PacksInWorld;
                    GMD.LockWorld.SetActive(true);
                }
                else
                {
                    GMD.LockPack.SetActive(true);
                }                
            }
        }
        else
        {
            LVL.gate.PackSelect = 0;
            GMD.LevelSelect.SetActive(true);
            GMD.buttonPlay.SetActive(false);
        }
        BC.fSetBackground();
    }
    /// <summary>
    /// A level counts as open only when its image currently shows GMD.LevelOpen, so the check
    /// follows what was drawn rather than LVL.gate.LevelOpen.
    /// </summary>
    public void fLoadLevel(int lvl) //запуск выбранного уровня
    {
        if (LevelSprite[lvl].sprite == GMD.LevelOpen)
        {
            if (LVL.gate.Lifes > 0)
            {
                LVL.gate.LevelSelect = lvl;
                LVL.gate.fSetLevelWay(LVL.gate.LevelSelect);
                if (LVL.gate.fLevelBuyed())
                {
                    if (LVL.gate.LevelSelect == 0 && LVL.gate.fDialogueTime())
                    {
                        loaderBar.fLoadLevel(Scenes.dialogue);
                    }
                    else
                    {
                        loaderBar.fLoadLevel();
                    }
                }
                else
                {
                    GMFW.fShowWindow(true);
                }
            }
            else
            {
                GMD.NoLifes.SetActive(true);
            }
        }
        else
        {
            GMD.LockLevel.SetActive(true);
        }
    }
    public void fCancel()   //закрытие окна выбора уровня
    {
        GMD.LevelSelect.SetActive(false);
        GMD.buttonPlay.SetActive(true);
    }

    /// <summary>
    /// Opens every level of every pack before the clicked world, plus the first level of that
    /// world, then subtracts OW.prices for it. With PacksInWorld 4 and worldClicked 2, packs 0 to 7
    /// open fully and LevelOpen[8, 0] is set.
    /// </summary>
    public void fUnlockWorld()  //разблокировка мира
    {
        for (int i = 0; i < (LVL.gate.PacksInWorld * OW.worldClicked); i++)
        {
            for (int j = 0; j < LVL.gate.LevelsInPack; j++)
            {
                LVL.gate.LevelOpen[i, j] = true;
            }
            
        }
        LVL.gate.LevelOpen[LVL.gate.PacksInWorld * OW.worldClicked, 0] = true;
        LVL.gate.Money -= OW.prices[OW.worldClicked];

        ProfilerSaver.fSaveLevels();
        ProfilerSaver.fSaveShop();
        ProfilerSaver.fSaveFile();

        GMD.Thanks.SetActive(true);
    }
    /// <summary>
    /// Reloads the map so every map object rebuilds from the updated LVL.gate state.
    /// </summary>
    public void fThanks()
    {
        SceneManager.fLoadScene(Scenes.map);
    }

    public void fHideLock()
    {
        GMD.LockLevel.SetActive(false);
        GMD.LockPack.SetActive(false);
        GMD.LockWorld.SetActive(false);
        GMD.NoLifes.SetActive(false);
    }

    /// <summary>
    /// fGetLevelMax gives [pack, level]. When that pack is not below PackCount, the choice falls
    /// back to the last level of the last pack. Loading then follows fLoadLevel without its lock
    /// check.
    /// </summary>
    public void fPlay()     //запуск выбора уровня (самого первого открытого)
    {       
        if (GMD.Options.activeInHierarchy) return;
        int[] levelMax = LVL.gate.fGetLevelMax();
        if (levelMax[0] < LVL.gate.PackCount)
        {
            LVL.gate.PackSelect = levelMax[0];
            LVL.gate.LevelSelect = levelMax[1]; 
            LVL.gate.fSetLevelWay(LVL.gate.LevelSelect);
        }
        else
        {
            LVL.gate.PackSelect = LVL.gate.PackCount - 1;
            LVL.gate.LevelSelect = LVL.gate.LevelsInPack - 1;
            LVL.gate.fSetLevelWay(LVL.gate.LevelSelect);
        }
        if (LVL.gate.Lifes > 0)
        {
            if (LVL.gate.fLevelBuyed())
            {
                if (LVL.gate.LevelSelect == 0 && LVL.gate.fDialogueTime())
                {
                    loaderBar.fLoadLevel(Scenes.dialogue);
                }
                else
                {
                    loaderBar.fLoadLevel();
                }
            }
            else
            {
                GMFW.fShowWindow(true);
            }
        }
        else
        {
            GMD.NoLifes.SetActive(true);
        }
    }
    public void fExit()     //выход из меню карты
    {
        Ad_AdMob.fHide("Top");

        ProfilerSaver.fSaveAll();
        SceneManager.fLoadScene(Scenes.mainMenu);
    }
    public void fShowShop()
    {
        GMD.NoLifes.SetActive(false);
        GMD.Shop.SetActive(true);
    }
	/// <summary>
	/// Down turns off once the first map reaches MM.Max and Up once it reaches MM.Min. The wheel
	/// moves the map by its axis value times MM.speed.
	/// </summary>
	private void Update(){
		if(MM.maps[0].anchoredPosition.y >= MM.Max){
			Down.enabled = false;
		}else{
			Down.enabled = true;
		}
		if(MM.maps[0].anchoredPosition.y <= MM.Min){
			Up.enabled = false;
		}else{
			Up.enabled = true;
		}
		
		if(Input.GetAxis ("Mouse ScrollWheel") != 0){
			MM.fSetPosition((MM.maps[0].anchoredPosition.y + Input.GetAxis ("Mouse ScrollWheel")*MM.speed));
		}

       
	}
    private void Start()
    {
        if (!Status.useTrophies)
        {
            trophies.SetActive(false);
        }
    } // если не используется достижения, убираем их иконки
    public void fOpenShop() // открытие магазина
    {
        shop.SetActive(true);
    } 
    public void fOpenTrophies()
    {
        // Set before loading, so it names the map while the trophies scene runs.
        Status.previousScene = Scenes.map;
        SceneManager.fLoadScene(Scenes.trophies);
    } // Перемещение в комнату Трофеев
}
