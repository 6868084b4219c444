using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// В этом классе всякие данные и компоненты, ссылки и полезные переменные для туторов
/// </summary>
public class Tutorial_Data : MonoBehaviour {
    /// <summary>
    /// Массив стрелок
    /// </summary>
    public Transform[] arrows;

    /// <summary>
    /// Массив всего интерфейса стрелок
    /// </summary>
    public RectTransform[] arrowsUI;

    /// <summary>
    /// Текст
    /// </summary>
    public Text text;

    /// <summary>
    /// Интерфейс туторов
    /// </summary>
    public GameObject tutorialUI;

    /// <summary>
    /// Спрайты мигающих и тп объектов в игре
    /// </summary>
    public GameObject tutorialSprites;

    /// <summary>
    /// Спрайты интерфейса в игре(прылетающие кнопки например)
    /// </summary>
    public GameObject tutorialSpritesUI;

    /// <summary>
    /// Интерфейс пропуска туторов
    /// </summary>
    public GameObject tutorialSkiper;

    /// <summary>
    /// Кнопка понял
    /// </summary>
    public GameObject ok;

    /// <summary>
    /// Рука жмакающая
    /// </summary>
    public Transform hand;

    /// <summary>
    /// Курсор для анимации канселера из тута в про версии
    /// </summary>
    public Transform mouse;

    /// <summary>
    /// Вторая стрелка, изображающая палец
    /// </summary>
    public Transform mouse2;

    /// <summary>
    /// Рендер стрелочки
    /// </summary>
    public SpriteRenderer mouseRender;

    /// <summary>
    /// Спрайты к стрелке
    /// </summary>
    public Sprite[] mouseSprites;

    /// <summary>
    /// Магазин при начале лвл 0 тутора
    /// </summary>
    public GameObject shop;

    /// <summary>
    /// Затемняющие объекты(intaractShop, other...), для доводки внимания(например спрашиваем у чувака, какого хера он не кликает кнопки)
    /// </summary>
    public GameObject[] hiders = new GameObject[4];
}
