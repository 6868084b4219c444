/// <summary>
/// Shared tutorial state. The matrices are fixed at 10x10; fTutorialEnd sets every okAvaliable and
/// crossAvaliable cell to true, and Start resets paintedPoints and enableZoom.
/// </summary>
public static class Tutorial_Static {
    /// <summary>
    /// Состояние тута(on/off)
    /// </summary>
    public static bool enable;

    /// <summary>
    /// 100 ячеек - запрет на ОК закраску
    /// </summary>
    public static bool[,] okAvaliable = new bool[10, 10];

    /// <summary>
    /// 100 ячеек - запрет на Х закраску
    /// </summary>
    public static bool[,] crossAvaliable = new bool[10, 10];

    /// <summary>
    /// 100 ячеек - запрет на взаимодействие с ячейками
    /// </summary>
    public static bool[,] avaliable = new bool[10, 10];

    /// <summary>
    /// закрашено точек всего
    /// </summary>
    public static int paintedPoints = 0;

    /// <summary>
    /// Какая страница формата была выдана
    /// </summary>
    public static int selectedCell = 0;

    /// <summary>
    /// Разрешен ли Zoom
    /// </summary>
    public static bool enableZoom = true;
}
