/// <summary>
/// Trophy counters. Each method raises the trophies of its kind, found by fixed index in the list
/// of LoadTrophies: 0 first level and 1 levels (fAddLevel), 2 packs finished (fAddKeys), 3 seconds
/// played (fAddTime), 4 coins earned (fAddMoney), 5 levels without hints (fCheckUnHint), 6 worlds
/// without hints (fCheckUnHintWorld), 7 stars (fAddStars), 8 hints used (fUseHints), 9 mini-games
/// (fAddMiniGame), 10 trophies earned (fAddTrophie), 11 hints bought (fAddHints), 12 lives
/// refilled (fAddLifes).
/// </summary>
public static class TrophiesController
{
    public static Trophie[] trophies = new Trophie[0];
    // Hints used on each level, by pack and level.
    public static int[,] usedHints = new int[0, 0];

    /// <summary>
    /// Runs after LoadStats has set the pack and level counts.
    /// </summary>
    public static void fPrepareTrophies(TrophieData[] data)
    {
        trophies = new Trophie[data.Length];
        for (int i = 0; i < data.Length; i++)
        {
            trophies[i] = new Trophie(data[i]);
        }
        usedHints = new int[LVL.gate.PackCount, LVL.gate.LevelsInPack];
    }

    public static void fAddLevel()
    {
        trophies[0].amount++;
        trophies[1].amount++;
    }

    public static void fAddKeys()
    {
        // A pack counts when its last level is finished.
        if (LVL.gate.LevelSelect == LVL.gate.LevelsInPack - 1)
            trophies[2].amount++;
    }

    public static void fAddTime(int time)
    {
        trophies[3].amount += time;
    }

    public static void fAddMoney(int money)
    {
        trophies[4].amount += money;
    }

    public static void fCheckUnHint(int hints)
    {
        usedHints[LVL.gate.PackSelect, LVL.gate.LevelSelect] = hints;
        if (hints == 0)
            trophies[5].amount++;
    }

    public static void fCheckUnHintWorld(int hints)
    {
        if (hints > 0)
            return;
        // Counts the worlds whose levels are all solved without hints: a world counts on the finish
        // that completes it, not again on later finishes in it, and the count never goes down.
        int worlds = 0;
        for (int first = 0; first < LVL.gate.PackCount; first += LVL.gate.PacksInWorld)
        {
            bool all = true;
            for (int p = first; p < first + LVL.gate.PacksInWorld; p++)
            {
                for (int l = 0; l < LVL.gate.LevelsInPack; l++)
                {
                    if (LVL.gate.LevelStars[p, l] == 0 || usedHints[p, l] > 0)
                        all = false;
                }
            }
            if (all)
                worlds++;
        }
        trophies[6].amount = System.Math.Max(trophies[6].amount, worlds);
    }

    public static void fAddStars()
    {
        trophies[7].amount = LVL.gate.fGetAllStars();
    }

    public static void fUseHints(int count)
    {
        trophies[8].amount += count;
        fAddTrophie();
    }

    public static void fAddMiniGame()
    {
        trophies[9].amount++;
        fAddTrophie();
    }

    public static void fAddTrophie()
    {
        int count = 0;
        for (int i = 0; i < trophies.Length; i++)
        {
            if (i != 10 && trophies[i].fIsReached())
                count++;
        }
        trophies[10].amount = count;
    }

    public static void fAddHints(int count)
    {
        trophies[11].amount += count;
        fAddTrophie();
    }

    public static void fAddLifes()
    {
        trophies[12].amount++;
        fAddTrophie();
    }
}
