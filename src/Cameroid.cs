using UnityEngine;

/// <summary>
/// Контроллер для камеры.
/// </summary>
public class Cameroid : MonoBehaviour {
    /// <summary>
    /// Ссылка на синглтон.
    /// </summary>
    public static Cameroid gate;

    /// <summary>
    /// Ссылка на камеру, нужна для ориентирования камеры для канваса.
    /// </summary>
    public Camera mainCamera;

    /// <summary>
    /// Точка в центре экрана.
    /// </summary>
    private Vector3 centerMouse;

    private void Awake() {
        // The last Awake wins. Canvaser reads gate in its own Awake, so this Awake must run first.
        gate = this;
    }

    /// <summary>
    /// Получить точку в мировом 3D пространстве, которая находиться по координатам, относительно центра экрана.
    /// </summary>
    public Vector3 fCenterScreenToWorldPoint() {
        // Integer division: an odd width rounds down, so 1365 gives 682.
        centerMouse.x = Screen.width / 2;
        centerMouse.y = Screen.height / 2;
        // z is the distance from the camera, so a camera at z = -10 yields a point on the z = 0
        // plane.
        centerMouse.z = -mainCamera.transform.position.z;
        return mainCamera.ScreenToWorldPoint(centerMouse);
    }

    /// <summary>
    /// Получить координаты кнопок увеличения и уменьшения камеры для ПК.
    /// </summary>
    /// <param name="zoomerType">Кнопка</param>
    public Vector3 fGetZoomerDesk(ZoomerDesk zoomerType) {
        //для обоих кнопок фиксированная высота.
        //Для x умножаем на константу для адаптивного интерфейса.
        return mainCamera.ScreenToWorldPoint(new Vector3(Screen.width * 0.147f, Screen.height * 1.025f, -mainCamera.transform.position.z));
    }
}
