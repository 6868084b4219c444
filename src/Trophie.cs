/// <summary>
/// A trophy of the selected profile: its counter, the count that earns it and whether its window
/// was shown.
/// </summary>
public class Trophie
{
    public string key;
    public int amount;
    public int amountToGet;
    public bool showed;

    public Trophie(TrophieData data)
    {
        key = data.key;
        amountToGet = data.amountToGet;
    }

    public bool fIsReached()
    {
        return amount >= amountToGet;
    }
}
