/*
 * Holds the player's level progress and shop state in one shared instance, LVL.gate, which other
 * code reads and writes directly. Level data lives in [pack, level] arrays sized PackCount by
 * LevelsInPack, and packs are grouped into worlds of PacksInWorld packs each. Unlocking walks
 * these arrays in order: fGetLevelMax finds the last open level, fNextLevel opens the level after
 * a given one, and fNextWorld opens the next world's first pack. Both unlock paths check the total
 * star count against WorldCost before entering a new world. The arrays must be allocated and the
 * counts set before any method runs.
 */
using UnityEngine;
using System;

/// 
/// Класс Хранилища данных
/// 

public class LVL {

	public static readonly LVL gate = new LVL();
    public static readonly int StarsCount = 3;
    public bool[,] LevelBuyed;
    public bool[,] LevelOpen;
    public int[,] LevelStars;
    public int[,] LevelBestTime;
	public int PackCount;
	public int LevelsInPack;
    public int PacksInWorld;
	public int PackSelect;
	public int LevelSelect;
    public int[] WorldCost; // очки, чтобы открыть карту
    public int BacksInWorld;
    public bool NextPackAnim;
	public int Money;
	public int Lifes;
	public int LifesMax;
    public int Mistakes;
    public int StartMistakes;
	public int[] Hints;
    public bool[] Dialogues;
    public bool[] MiniGame;
    public int[] PacksOfMiniGame;
    public DialogueTime[] PacksOfDialogues;
    public DateTime NewLife;
    public TimeSpan[] NewLifeConst;
    public bool tutorialDone;

    /// <summary>
    /// Resource path of the level to load; fSetLevelWay rebuilds it from the current selection.
    /// </summary>
    public string LevelWay = "Levels/Pack_0/Level_0";
    public string CurrentLevel;

    /// <summary>
    /// Returns a new two-element array of PackCount and 0 on every call, whichever levels are open.
    /// </summary>
    public int[] LevelMax {
        get {
            return new int[] {PackCount, 0};
        }
    }

    public void fSetLevelWay(int lvl) {
        // Maps the selected pack and a level within it to a world folder and a level number
        // counted across the whole world. E.g. PacksInWorld 3, LevelsInPack 10, PackSelect 4, lvl
        // 2: folder 4/3 = 1, level 2 + 10*(4%3) = 12, giving Levels/Pack_1/Level_12.
        LevelWay = "Levels/Pack_" + PackSelect / PacksInWorld + "/Level_" + (lvl + (LevelsInPack * (PackSelect % PacksInWorld)));
    }

    ///
    /// Вернуть количество всех звезд
	public int fGetAllStars() {
        var stars = 0;
		// Sums stars over every pack and level, so LevelStars must be at least PackCount by
		// LevelsInPack.
		for (int i=0; i<PackCount; i++) {
			for (int j=0; j<LevelsInPack; j++) {
				stars += LevelStars[i, j];
			}
		}
        return stars;
	}

    ///
    /// Return count of stars from pack to pack
    /// 
    public int fGetAllStars(int min, int max) {
        var stars = 0;
        // The pack range is half-open: min is included and max is excluded, so min equal to max
        // gives 0.
        for (int i = min; i < max; i++) {
            for (int j = 0; j < LevelsInPack; j++) {
                stars += LevelStars[i, j];
            }
        }
        return stars;
    }

    ///
    /// Разблокировать следующий уровень
    /// 
    public void fNextLevel(int pack, int lvl) {
        // Steps to the following level and rolls over to level 0 of the next pack past a pack's
        // last level. E.g. with LevelsInPack 10, (2, 9) becomes (3, 0).
        lvl++;
        if (lvl > LevelsInPack - 1) { // Следующий пакет
            pack++;
            lvl = 0;
        }
        if (pack > PackCount - 1) // Последний уровень игры
            return;
        // The first level of a pack whose index is a multiple of PacksInWorld starts a new world,
        // so it opens only if the total star count reaches that world's WorldCost entry. Otherwise
        // nothing is opened here, and fNextWorld can open it later.
        if (pack % PacksInWorld == 0 && lvl == 0) { // Достигнут новый мир, нужно набрать очки
             if (fGetAllStars() >= WorldCost[pack / PacksInWorld]) {
                 if (pack < PackCount && lvl < LevelsInPack) { // Уровень не последний 
                     LevelOpen[pack, lvl] = true;
                 }
             }
        } else {
            LevelOpen[pack, lvl] = true;
        }
    }

    ///
    /// Открыть первый уровень следующего мира, если набрано достаточно звезд
    /// 
    public void fNextWorld() {
        // Acts only when the last open level in order is the final level of a world's last pack
        // and a following pack exists; the star total is then checked against the next world's
        // cost. E.g. with PacksInWorld 3 and LevelsInPack 10, max (2, 9) qualifies, and
        // WorldCost[1] is tested before (3, 0) is opened.
        var max = fGetLevelMax();
        if (max[0] < PackCount - 1 && max[0] % PacksInWorld == PacksInWorld - 1 && max[1] == LevelsInPack - 1 && fGetAllStars() >= WorldCost[(max[0] + 1) / PacksInWorld]) {
            if (max[0] == PackCount - 1 && max[1] == LevelsInPack - 1) { // Уровень последний
                return;
            }
            LevelOpen[max[0] + 1, 0] = true;
        }
    }

    ///
    /// Вернуть индекс последнего уровня 
    /// 
    public int[] fGetLevelMax() {
        // Starts as {PackCount, 0}, which is returned unchanged if level (0, 0) is closed.
        var max = new int[2] {PackCount, 0};
        for (int i=0; i <PackCount; i++) {
            for (int j=0; j < LevelsInPack; j++) {
                // Scans in pack-then-level order and stops at the first closed level, so an open
                // level after a gap is not counted.
                if (LevelOpen[i, j]) {
                    max[0] = i;
                    max[1] = j;
                } else {
                    return max;
                }
            }
        }
        return max;
    }

    ///
    /// Нужно ли сейчас происходить игра?
    /// 
    public bool fMiniGameTime() {
        // MiniGame flags run parallel to PacksOfMiniGame. A mini game is due when the selected
        // pack has an entry whose flag is still false.
        for (int i = 0; i < PacksOfMiniGame.Length; i ++) {
            if (PackSelect == PacksOfMiniGame[i] && !MiniGame[i]) {
                return true;
            }
        }
        return false;
    }

    ///
    /// Нужно ли показывать диалоги?
    /// 
    public bool fDialogueTime() {
        for (int i=0; i<PacksOfDialogues.Length; i++) {
            // Dialogues flags run parallel to PacksOfDialogues. Only the first matching unshown
            // entry is considered. It returns true only if the previous entry's dialogue was
            // already shown, so dialogues play in list order; the first entry needs no
            // predecessor.
            if (PackSelect == PacksOfDialogues[i].pack && LevelSelect == PacksOfDialogues[i].level && !Dialogues[i]) {
                if (i > 0) {
                    if (Dialogues[i-1]) {
                        return true;
                    } else {
                        return false;
                    }
                }
                return true;
            }
        }
        return false;
    }

    public int fGetCurrentBack() {
        // Integer division maps a pack to a background. E.g. with PacksInWorld 6 and BacksInWorld
        // 2, each background covers 3 packs, and pack 7 gives 7/3 = 2. BacksInWorld must not
        // exceed PacksInWorld, or the divisor becomes 0.
        return PackSelect / (PacksInWorld / BacksInWorld);
    }

    public int fGetMaxStarPerWorld() {
        // E.g. 3 packs of 10 levels give 90 stars per world.
        return PacksInWorld * LevelsInPack * StarsCount;
    }

    ///
    /// Покупка уровня
    /// 
    public bool fLevelBuyed() {
        // Outside the freemium build, every level counts as bought regardless of LevelBuyed.
        if (!Status.isFreemium) {
            return true;
        }
        return LevelBuyed[PackSelect, LevelSelect];
    }

    public void fBuyLevel() {
        LevelBuyed[PackSelect, LevelSelect] = true;
    }

    public void fBuyAll() {
        for (int i = 0; i < PackCount; i ++) {
            for (int j = 0; j < LevelsInPack; j++) {
                LevelBuyed[i, j] = true;
            }
        }
    }
}
