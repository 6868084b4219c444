/// <summary>
/// Holds the static per-level state for special coins. fSetMoneyMax resets the collected count,
/// draws a seed and sets the coin limit from the grid size. fSetDrop reseeds Unity's shared random
/// generator with that seed and fills dropList with one value per slot, so the same seed always
/// gives the same list. fAddMoney credits SPECIAL_MONEY_COST and counts the coin.
/// </summary>
public class SpecialMoney
{
    const int MAX_MONEY_PER_LEVEL = 10;
    const int CHANCE_FIRST_COLUM = 40;
    const int CHANCE_SECOND_COLUM = 35;

    public static int[] dropList = new int[MAX_MONEY_PER_LEVEL];
    public static int moneyNum = 0;
    public static int moneyMax = 0;
    public static int dropSeed = 0;

    /// <summary>
    /// There are ten rows, one per drop slot, and each row gives three alternatives.
    /// </summary>
    static int[,] dropChance = new int[,] { { 1, 7, 3 }, { 10, 20, 15 }, { 30, 35, 38 }, { 40, 42, 47 }, { 50, 51, 55 }, { 58, 62, 60 }, { 65, 70, 78 }, { 83, 85, 87 }, { 90, 95, 91 }, { 103, 100, 101 } };
    static int SPECIAL_MONEY_COST = 100;

    public static void fSetMoneyMax()
    {
        moneyNum = 0;
        dropSeed = UnityEngine.Random.Range(0, 1000);
        // The key is width "x" height. A size not listed here leaves moneyMax at its previous
        // value.
        switch (Griddle.gate.girdSize[0] + "x" + Griddle.gate.girdSize[1])
        {
            case "10x10":
                moneyMax = 1;
                break;
            case "10x15":
                moneyMax = 2;
                break;
            case "15x10":
                moneyMax = 2;
                break;
            case "15x15":
                moneyMax = 4;
                break;
            case "15x20":
                moneyMax = MAX_MONEY_PER_LEVEL;
                break;
            case "20x15":
                moneyMax = MAX_MONEY_PER_LEVEL;
                break;
            case "20x20":
                moneyMax = 6;
                break;
            case "20x25":
                moneyMax = 3;
                break;
            case "25x20":
                moneyMax = 3;
                break;
            case "25x25":
                moneyMax = 4;
                break;
            case "25x30":
                moneyMax = 2;
                break;
            case "30x25":
                moneyMax = 2;
                break;
            case "30x30":
                moneyMax = 3;
                break;
        }
    }

    public static void fSetDrop()
    {
        // This resets the global random state that any later Random call will use.
        UnityEngine.Random.InitState(dropSeed);
        for (int i = 0; i < MAX_MONEY_PER_LEVEL; i++)
        {
            dropList[i] = fGetRandomDrop(i);
        }
    }

    static int fGetRandomDrop(int i)
    {
        // Values 0 to 39 pick column 0 (40%), 40 to 74 pick column 1 (35%), and 75 to 99 pick
        // column 2 (25%). For example, a chance of 50 for slot 2 returns 35.
        int chance = UnityEngine.Random.Range(0, 100);
        if (chance >= 0 && chance < CHANCE_FIRST_COLUM)
        {
            return dropChance[i, 0];
        }
        else if (chance >= CHANCE_FIRST_COLUM && chance < CHANCE_FIRST_COLUM + CHANCE_SECOND_COLUM)
        {
            return dropChance[i, 1];
        }
        else
        {
            return dropChance[i, 2];
        }
    }

    public static void fAddMoney()
    {
        Griddle.gate.money += SPECIAL_MONEY_COST;
        moneyNum++;
    }
}
