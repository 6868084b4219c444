using UnityEngine;

/// <summary>
/// Контроллер для канваса 3D формата.
/// </summary>
public class Canvaser : MonoBehaviour {
    private void Awake() {
        // Needs Cameroid.gate to be set already in Cameroid.Awake, or this throws.
        GetComponent<Canvas>().worldCamera = Cameroid.gate.mainCamera;
    }
}
