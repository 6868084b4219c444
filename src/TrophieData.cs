/// <summary>
/// One trophy as set in the inspector of LoadTrophies: its name key and the count that earns it.
/// </summary>
[System.Serializable]
public class TrophieData
{
    public string key;
    public int amountToGet;
}
