using UnityEngine;

/// <summary>
/// Контроллер для отслеживания переключения окна игры.
/// Если в настройках и реальной игре состояния(создоёные и настройками) не совпадают, то меняет их в игре.
/// </summary>
public class FullScreenner : MonoBehaviour {
    private void Update() {
        // The setting follows the window: a fullscreen toggle by the player is written back into
        // Options.
        if (Screen.fullScreen != Options.FullScreen) {
            Options.fFullScreen(Screen.fullScreen);
            Options.FullScreen = Screen.fullScreen;
        }
    }
}
