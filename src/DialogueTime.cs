/// <summary>
/// A dialogue shown before level `level` of pack `pack` (LoadStats.packsOfDialogues, LVL.fDialogueTime).
/// </summary>
[System.Serializable]
public class DialogueTime {
    public int pack;
    public int level;
}
