/// <summary>
/// Shop entry of a Shop_Button; its value is the case of Shop_ButtonEngine.fSwitch and the index in
/// Shop_ButtonController.SB.
/// </summary>
public enum Item {
    LIFE,
    ALL_LIFES,
    HINT_CELL,
    HINT_LINE,
    HINT_BLOCK,
    MISTAKES_0,
    MISTAKES_1,
    MISTAKES_2,
    GOLD_0,
    GOLD_1,
    GOLD_2,
    BACK,
    FREE_MONEY
}
