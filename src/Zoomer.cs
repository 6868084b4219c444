using UnityEngine;

/// <summary>
/// Контроллер для настройки разрешений под разные устройства.
/// </summary>
public class Zoomer : MonoBehaviour {
    /// <summary>
    /// Ширина/высота по умолчанию
    /// </summary>
    private const float EDITOR_WIDTH = 16f;
    private const float EDITOR_HEIGHT = 9f;

    /// <summary>
    /// Контроллер камеры.
    /// </summary>
    public Camera cam;

    /// <summary>
    /// Базовый, максимальный размер поля обзора камеры при условии, что достигнут выше расчет.
    /// </summary>
    public float baseSize;

    /// <summary>
    /// Фулл скрин?
    /// </summary>
    private bool fullScreen;

    private void Awake() {
        SetZoom();
    }

    /// <summary>
    /// Метод расчёта расширения камеры.
    /// </summary>
    private void SetZoom() {
        //получение ширины/высоты окна.
        float width = Screen.width;
        float height = Screen.height;
        float scale = EDITOR_WIDTH / EDITOR_HEIGHT;

        //если текущая ширина/высота < допустимого предела(16.0f/9), то EDITOR_HEIGTH = height
        if (width / height <= scale) {
            // Screens narrower than 16:9 get a larger orthographic size to keep the width: 4:3
            // with baseSize 5 gives (16/9)*5/(4/3) = 6.67.
            cam.orthographicSize = scale * baseSize / (width / height);
        } else {
            //иначе, EDITOR_HEIGHT = baseSize
            cam.orthographicSize = baseSize;
        }
    }

    private void Update() {
        // Recalculates only when fullscreen toggles. The field starts false, so a game started
        // fullscreen recalculates on its first Update.
        if (Screen.fullScreen != this.fullScreen) {
            SetZoom();

            this.fullScreen = Screen.fullScreen;
        }
    }
}
