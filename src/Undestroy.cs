using System.Diagnostics;
using System.IO;
using UnityEngine;

/// <summary>
/// Класс для не уничтожения объекта.
/// </summary>
public class Undestroy : MonoBehaviour {
    /// <summary>
    /// Путь к url файлу.
    /// </summary>
    private string path;

    /// <summary>
    /// Загрузить/не загружать URL
    /// </summary>
    private bool notLoad = true;

    private void Awake() {
        DontDestroyOnLoad(gameObject);
        // Prefers play.url one level above the data folder, otherwise the one inside it.
        path = File.Exists(Application.dataPath + "/../play.url") ? Application.dataPath + "/../play.url" : Application.dataPath + "/play.url";
    }

    private void OnApplicationQuit() {
        try {
            // notLoad lets this run once: the quit is cancelled, the file is opened by the OS
            // shell, then the quit is requested again. Any exception is swallowed and the quit
            // is requested all the same.
            if (Status.loadUrl && notLoad) {
                notLoad = false;
                Application.CancelQuit();
                Destroy(this);
                Process.Start(path);
                Application.Quit();
            }
        } catch { Application.Quit(); }
    }
}
