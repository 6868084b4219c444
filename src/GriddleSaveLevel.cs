/*
 * Records a finished level. `fSave` adds the earned money, fills the result texts and updates the
 * best time. It then grades and stores stars, unlocks the next level, updates trophies, writes the
 * profile and sends the result report. When the result window is enabled, `OnEnable` plays a sound
 * and reveals the earned stars one at a time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GriddleSaveLevel : MonoBehaviour
{
    private const float TIMEOUT = 0.2f;

    public Sprite Star;
    public Image[] StarSprite = new Image[3];
    public float StarTime;
    public Text AllMoney, Money, Hints, Mistakes, Time, BestTime;
    public GameObject[] starAnim;
    public GameObject trophieWindow;
    private int star;
    private int MaxStar;

    public void fSave()
    {
        fPrepare();
        fSetTime();
        fSetStars();
        fSaveStars();
        fAddTrophies();
        ProfilerSaver.fSaveLevels();
        ProfilerSaver.fSaveShop();
        ProfilerSaver.fSaveTrophies();
        ProfilerSaver.fSaveFile();
        Anal.gate.fSendGameResult(Griddle.gate.usedHints, Griddle.gate.errors, Griddle.gate.playTime, MaxStar);
    }
    private void fPrepare()
    {
        // The total is updated before the text so `AllMoney` shows the new sum.
        LVL.gate.Money += Griddle.gate.money;
        AllMoney.text = LVL.gate.Money + string.Empty;
        Money.text = Griddle.gate.money + string.Empty;
        Hints.text = Griddle.gate.usedHints + string.Empty;
        Mistakes.text = Griddle.gate.errors + string.Empty;
        Time.text = Griddle.gate.fTimeToString(Griddle.gate.playTime);
    }
    private void fSetTime()
    {
        // Only a strictly lower play time replaces the stored best.
        if (Griddle.gate.playTime < LVL.gate.LevelBestTime[LVL.gate.PackSelect, LVL.gate.LevelSelect])
            LVL.gate.LevelBestTime[LVL.gate.PackSelect, LVL.gate.LevelSelect] = Griddle.gate.playTime;
        BestTime.text = Griddle.gate.fTimeToString(LVL.gate.LevelBestTime[LVL.gate.PackSelect, LVL.gate.LevelSelect]);
    }
    private void fSetStars()
    {
        // Off mobile, no errors gives `LVL.StarsCount` stars. Otherwise errors up to half of
        // `LVL.gate.Mistakes` (integer division) give 2, and more give 1. With Mistakes = 5, 1–2
        // errors earn 2 stars and 3 or more earn 1. On mobile the full count is always given.
        if (!Status.isMobile)
            MaxStar = Griddle.gate.errors == 0 ? LVL.StarsCount : Griddle.gate.errors <= LVL.gate.Mistakes / 2 ? 2 : 1;
        else
            MaxStar = LVL.StarsCount;
    }
    private void fSaveStars()
    {
        if (MaxStar <= 0)
            return;
        // Keeps the best star result ever reached for this level.
        if (MaxStar > LVL.gate.LevelStars[LVL.gate.PackSelect, LVL.gate.LevelSelect])
            LVL.gate.LevelStars[LVL.gate.PackSelect, LVL.gate.LevelSelect] = MaxStar;
        // Flags the pack-change animation when the finished level is the last in its pack.
        LVL.gate.NextPackAnim = LVL.gate.LevelSelect == LVL.gate.LevelsInPack - 1;
        LVL.gate.fNextLevel(LVL.gate.PackSelect, LVL.gate.LevelSelect); 
        LVL.gate.fNextWorld();
    }
    private void fAddTrophies()
    {
        TrophiesController.fAddLevel();
        TrophiesController.fAddKeys();
        TrophiesController.fAddTime(Griddle.gate.playTime);
        TrophiesController.fAddMoney(Griddle.gate.money);
        TrophiesController.fCheckUnHint(Griddle.gate.usedHints);
        TrophiesController.fCheckUnHintWorld(Griddle.gate.usedHints);
        TrophiesController.fAddStars();
        TrophiesController.fAddTrophie();
    }
    private void OnEnable()
    {
        AudioManager.gate.fPlaySound(AudioKeys.levelTransform);
        if (MaxStar > 0)
            StartCoroutine(fShowStar());
    }
    private IEnumerator fShowStar()
    {
        yield return new WaitForSeconds(TIMEOUT);
        // A star is revealed only while the trophy window is hidden; otherwise the loop waits and
        // tries again. `star` is never reset here, so stars already shown are not replayed.
        while (star < MaxStar)
        {
            if (!trophieWindow.activeInHierarchy)
            {
                starAnim[star++].SetActive(true);
                AudioManager.gate.fPlaySound(AudioKeys.star);
            }
            yield return new WaitForSeconds(StarTime);
        }
    }
}
