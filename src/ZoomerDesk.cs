/// <summary>
/// Clue panel of the mobile board: the row numbers on the left or the column numbers on top.
/// </summary>
public enum ZoomerDesk {
    LEFT,
    UP
}
