/*
 * In-level menu and flow: it opens the pause, fail, restart, to-map and purchase windows, and
 * moves between scenes while handling saved progress and, when lives are in use, their cost.
 * Pausing is derived, so Status.onPause stays true while any of the tracked windows is open.
 * Leaving mid-level saves progress and costs a life, while finishing, failing or restarting
 * deletes it. It also swaps the fill and cross mouse buttons, refreshes the hint counts, and saves
 * or deletes progress when the application quits.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Griddle_Button_Menu : MonoBehaviour
{
    public static Griddle_Button_Menu gate;

    public GameObject MenuPause;

    public GameObject OkCancel;
    public Text OkCancelText;

    [Header("Windows")]
    public GameObject failWindow;

    public GameObject toMapWindow;
    public GameObject toMapFreemiumWindow;

    public GameObject restartWindow;
    public GameObject restartFreemiumWindow;

    public GameObject buyHintsWindow;
    public GameObject buyLifesWindow;

    [Header("OtherWindows")]
    public GameObject Continue;

    public GameObject Finish;

    public GameObject Shop;

    public Transform endPos;

    public SpriteRenderer leftPanel;
    public Sprite leftPanelNormal;
    public Sprite leftPanelNoError;

    [Header("Scripts")]
    public Trophies_GUI TW;

    public LifeController LC;

    public TextMeshPro[] toltip2;

    void Awake()
    {
        gate = this;
    }

    void Start()
    {
        // Pack 0 and mobile use the panel without the error display.
        if ((LVL.gate.PackSelect == 0) || Status.isMobile)
        {
            leftPanel.sprite = leftPanelNoError;
        }
        else
        {
            leftPanel.sprite = leftPanelNormal;
        }

        fHintsCount();
    }

    /// <summary>
    /// fPause(false) only unpauses when none of the eight tracked windows is open; the shop is not
    /// among them.
    /// </summary>
    public void fPause(bool pause)
    {
        Status.onPause = fAnyWindowActive() || pause;
    }

    private bool fAnyWindowActive()
    {
        return MenuPause.activeInHierarchy || failWindow.activeInHierarchy || toMapWindow.activeInHierarchy ||
               toMapFreemiumWindow.activeInHierarchy || restartWindow.activeInHierarchy || restartFreemiumWindow.activeInHierarchy ||
               buyHintsWindow.activeInHierarchy || buyLifesWindow.activeInHierarchy;
    }

    public void fShowMenu(bool show)
    {
        // After a finish the pause menu no longer opens or closes.
        if (Griddle.gate.finish)
        {
            return;
        }

        MenuPause.SetActive(show);
        fPause(show);
    }

    public void fShowShop()
    {
        fPause(true);
        Shop.SetActive(true);
    }

    public void fShowFailWindow(bool show)
    {
        fPause(true);
        failWindow.SetActive(show);
        if(show)
        {
            AudioManager.gate.fPlaySound(AudioKeys.livesNo);
        }
    }

    public void fShowBuyHintsWindow(bool show)
    {
        fPause(true);
        buyHintsWindow.SetActive(show);
    }

    public void fShowBuyLifesWindow(bool show)
    {
        fPause(true);
        buyLifesWindow.SetActive(show);
    }

    public void fShowToMapWindow(bool show)
    {
        // With lives in use, the leave and restart prompts use their lives variants.
        if (Status.useLifes)
        {
            toMapFreemiumWindow.SetActive(show);
        }
        else
        {
            toMapWindow.SetActive(show);
        }

    }

    /// <summary>
    /// Leaving an unfinished level keeps its progress for later but costs a life.
    /// </summary>
    public void fToMap()
    {
        if (Status.useLifes)
        {
            LC.fDecrementLife();
        }
        ProfilerLevelProgress.fSaveProgress();
        SceneManager.fLoadScene(Scenes.map);
    }

    public void fToMapAfterFail()
    {
        ProfilerLevelProgress.fDeleteProgress();
        SceneManager.fLoadScene(Scenes.map);
    }

    public void fShowRestartWindow(bool show)
    {
        if (Status.useLifes)
        {
            restartFreemiumWindow.SetActive(show);
        }
        else
        {
            restartWindow.SetActive(show);
        }
    }

    public void fShowRestartOnlyWindow(bool show)
    {
        restartWindow.SetActive(show);
    }

    public void fRestart()
    {
        // With lives in use a restart needs more than one life (one after a finish, which costs
        // none); with fewer the buy window opens.
        if (Status.useLifes && (LVL.gate.Lifes <= (Griddle.gate.finish ? 0 : 1)))
        {
            fShowBuyLifesWindow(true);
            return;
        }

        // Only an unfinished restart costs a life. For example, with 2 lives before a finish the
        // check passes and 1 life remains.
        if (Status.useLifes && !Griddle.gate.finish)
        {
            LC.fDecrementLife();
        }

        ProfilerLevelProgress.fDeleteProgress();
        ProfilerSaver.fUnsaveTutorial();
        SceneManager.fLoadScene(Scenes.level);
    }

    public void fRestartOnly()
    {
        ProfilerLevelProgress.fDeleteProgress();
        ProfilerSaver.fUnsaveTutorial();
        SceneManager.fLoadScene(Scenes.level);
    }

    /// <summary>
    /// No life is taken here after a fail; at least one remaining life allows the restart.
    /// </summary>
    public void fRestartAfterFail()
    {
        if (Status.useLifes && (LVL.gate.Lifes <= 0))
        {
            fShowBuyLifesWindow(true);
        }
        else
        {
            ProfilerLevelProgress.fDeleteProgress();
            SceneManager.fLoadScene(Scenes.level);
        }
    }

    public void fShowFinish()
    {
        // Settings are reloaded for the selected profile, and the level's saved progress is
        // dropped before the finish screen replaces the continue one.
        ProfilerLoader.fLoadSettings(ProfilerSystems.fGetNodeOfSelectProfile());
        ProfilerLevelProgress.fDeleteProgress();

        Continue.SetActive(false);
        Finish.SetActive(true);
        if (Status.useTrophies)
        {
            TW.fCheck();
        }

        AudioManager.gate.fPlaySound(AudioKeys.trophies);
    }

    public void fFinishToMap()
    {
        // LevelSelect is zero-based, so LevelsInPack - 1 is the pack's last level, which leads to
        // fGoOut instead of the map.
        if (LVL.gate.LevelSelect != (LVL.gate.LevelsInPack - 1))
        {
            SceneManager.fLoadScene(Scenes.map);
        }
        else
        {
            fGoOut();
        }
    }

    public void fNextLevel()
    {
        if (LVL.gate.LevelSelect != (LVL.gate.LevelsInPack - 1))
        {
            // LevelSelect is advanced before fSetLevelWay. If the next level has not been bought,
            // the player is sent to the map.
            LVL.gate.fSetLevelWay(++LVL.gate.LevelSelect);
            if (LVL.gate.fLevelBuyed())
            {
                SceneManager.fLoadScene(Scenes.level);
            }
            else
            {
                SceneManager.fLoadScene(Scenes.map);
            }
        }
        else
        {
            fGoOut();
        }
    }

    private void fGoOut()
    {
        // A mini-game takes priority over a dialogue; if neither is due, the map loads.
        if (LVL.gate.fMiniGameTime())
        {
            SceneManager.fLoadScene(Scenes.miniGame);
        }
        else if (LVL.gate.fDialogueTime())
        {
            SceneManager.fLoadScene(Scenes.dialogue);
        }
        else
        {
            SceneManager.fLoadScene(Scenes.map);
        }
    }

    public void fSwitchPaintType()
    {
        // paintType[0] is the fill button and paintType[1] the cross button, so {0,1} becomes
        // {1,0} and back again.
        bool fillOnLeft = Griddle.gate.paintType[0] == 0;

        Griddle.gate.paintType[0] = fillOnLeft ? 1 : 0;
        Griddle.gate.paintType[1] = fillOnLeft ? 0 : 1;
    }

    public void fHintsCount()
    {
        // Hints needs at least as many entries as toltip2.
        for (int i = 0; i < toltip2.Length; i++)
        {
            toltip2[i].text = LVL.gate.Hints[i] + "";
        }
    }

    public GameObject[] canvases;

    private void OnApplicationFocus(bool focus)
    {
        // Losing focus while unpaused opens the pause menu. Every focus change, gained or lost,
        // then toggles each canvas off and on.
        if (!focus && !Status.onPause)
        {
            fShowMenu(true);
        }

        foreach (GameObject go in canvases)
        {
            go.SetActive(false);
            go.SetActive(true);
        }
    }

    private void OnApplicationQuit()
    {
        // Quitting mid-level with no fail window open saves progress and costs a life, as fToMap
        // does; otherwise progress is deleted.
        if (!Griddle.gate.finish && !failWindow.activeInHierarchy)
        {
            ProfilerLevelProgress.fSaveProgress();
            if (Status.useLifes)
            {
                LC.fDecrementLife();
            }
        }
        else
        {
            ProfilerLevelProgress.fDeleteProgress();
        }

        ProfilerLevelProgress.fSaveLastScene("Null");

        // Destroy(this) removes only this component, not its GameObject.
        Destroy(this);
    }
}
