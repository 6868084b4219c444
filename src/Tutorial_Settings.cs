using System;
using UnityEngine;

/// <summary>
/// Параметры тутора: все clamp и изменения доски по тутам(всякие квадраты кресты etc)
/// </summary>
[Serializable]
public class Tutorial_Settings {
    /// <summary>
    /// Кнопка понял
    /// </summary>
    public bool okButton;

    /// <summary>
    /// Ключ текст тутора)
    /// </summary>
    public string textKey;

    /// <summary>
    /// Стрелки и их точки на экране
    /// </summary>
    public Arrow[] A;

    /// <summary>
    /// 100 ячеек - можно ли клик(оставляет или нет закраску)
    /// </summary>
    public bool[] OkAvaliable = new bool[100];

    /// <summary>
    /// 100 ячеек - можно ли закрыть крестом
    /// </summary>
    public bool[] CrossAvaliable = new bool[100];

    /// <summary>
    /// 100 ячеек - могут ли взаимодействовать с ними(в массив неактивынй ласт тоже входит)
    /// </summary>
    public bool[] Avaliable = new bool[100];

    /// <summary>
    /// выключатели тень-хайдеров этого тутора
    /// </summary>
    public bool[] offHider = new bool[4];


    // размер стороны доски
    public int sqrt = 10;

    // массивы-матрицы
    public bool[,] okAvaliable, crossAvaliable, avaliable;

    // метод превращения поля-массива в матрицу для удобности чтения
    public void fToArray() {
        // Turns the flat inspector arrays into sqrt x sqrt matrices: [i, j] comes from index
        // i*sqrt + j, so with sqrt 10 row 2, column 3 reads index 23. Each array needs at least
        // sqrt*sqrt entries.
        okAvaliable = new bool[sqrt, sqrt];
        crossAvaliable = new bool[sqrt, sqrt];
        avaliable = new bool[sqrt, sqrt];

        for(int i = 0; i < sqrt; i++) {
            for(int j = 0; j < sqrt; j++) {
                okAvaliable[i, j] = OkAvaliable[j + i*sqrt];
                crossAvaliable[i, j] = CrossAvaliable[j + i * sqrt];
                avaliable[i, j] = Avaliable[j + i * sqrt];
            }
        }
    }
}

/// <summary>
/// Стрелки - 2 точки по которым слайдяться и указывают на места для нажатия/блоков итд
/// </summary>
[Serializable]
public class Arrow {
    /// <summary>
    /// 2 точки. где в 3D пространстве слайдятся + сам объект
    /// </summary>
    public Vector3[] arrowPoints;

    /// <summary>
    /// 2 точки. где в 2D пространстве слайдятся + сам объект
    /// </summary>
    public Vector2[] arrowUIPoints;
}
