using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

/// <summary>
/// Вспомогательный класс для создания лог-файлов для отладки*.
/// *Сейчас используется только при закрытии/сворачивании игры.
/// </summary>
public class Logger : MonoBehaviour {
    /// <summary>
    /// Структура лог файла.
    /// </summary>
    private struct Log {
        /// <summary>
        /// Время фиксации лог файла.
        /// </summary>
        public string time;

        /// <summary>
        /// Ключ-категория лога.
        /// </summary>
        public string key;

        /// <summary>
        /// Результат.
        /// </summary>
        public object item;

        /// <summary>
        /// Конструктор лог-файла.
        /// </summary>
        /// <param name="time">Время лога</param>
        /// <param name="key">Категория лога</param>
        /// <param name="item">Результат лога</param>
        public Log(string time, string key, object item) {
            this.time = time;
            this.key = key;
            this.item = item;
        }
    }

    /// <summary>
    /// Кол-во лог файлов, после достижения которого лог файлы перезаписываются в xml файл.
    /// </summary>
    private const int MAX_LOGS = 10000;

    /// <summary>
    /// Ссылка на синглтон.
    /// </summary>
    public static Logger gate;

    /// <summary>
    /// Текущая дата лога.
    /// </summary>
    private DateTime currentDate;

    /// <summary>
    /// Список лог файлов.
    /// </summary>
    private List<Log> logList = new List<Log>();

    /// <summary>
    /// Путь к папке с лог файлами.
    /// </summary>
    private string path {
        // The folder lies one level above Application.dataPath, beside the data folder.
        get { return Application.dataPath + "/../Resources/Logs"; }
    }

    private void Awake() {
        gate = this;
    }

    /// <summary>
    /// Every Unity log message goes into this list from now on; OnApplicationQuit unsubscribes.
    /// </summary>
    private void Start() {
        /*
         * Создаём папку Logs если её не существует.
         */
        if (!Directory.Exists(path)) {
            Directory.CreateDirectory(path);
        }

        // и также делегат для вывода UnityLog в наш лог файл.
        Application.logMessageReceived += HandleLog;
    }

    /// <summary>
    /// Добавить лог файл.
    /// </summary>
    /// <param name="key">Категория лога</param>
    /// <param name="item">Результат</param>
    public void fAddLog(string key, object item) {
        // Local time, formatted by the current culture.
        currentDate = DateTime.Now;
        //Добавляем новый лог файл в список, путём создания структуры лог файла.
        logList.Add(new Log(currentDate.ToString(), key, item));

        /*
         * Если список переполнен, то перезаписываем лог-файлы в xml файл.
         * *Хм, а в xml файл нельзя писать бесконечно? Можно же писать к существующему.
         * *Ну, писать можно, но достаточно большой xml файл открыть достаточно "тяжело",
         * *как показала практика при открытии нескольких xml файлов с ~5000 условных логов,
         * *проводник в винде и Unity фактически зависли на несколько секунд*, а очищение
         * *списка - элемент очистки памяти. Думаю, что система работает, и если падает,
         * *то только при неожиданных явлениях.
         */
        if (logList.Count > MAX_LOGS) {
            // The flush happens at MAX_LOGS + 1 entries. Each flush writes its own file and
            // empties the list.
            fSaveLogToFile();
            logList.Clear();
        }
    }

    /// <summary>
    /// На закрытие игры, сохраняем лог и снимаем делегат.
    /// </summary>
    private void OnApplicationQuit() {
        // Whatever is left since the last flush is written at quit. Destroy removes only this
        // component.
        fSaveLogToFile();
        Application.logMessageReceived -= HandleLog;
        Destroy(this);
    }

    /// <summary>
    /// Вывод лог файла из Unity.
    /// </summary>
    /// <param name="logString">Строка лога</param>
    /// <param name="stackTrace">Стэк вызова</param>
    /// <param name="type"></param>
    private void HandleLog(string logString, string stackTrace, LogType type) {
        // Message and stack trace are joined with "||||"; the log type is not kept.
        fAddLog("UnityLog", logString + "||||" + stackTrace);
    }

    /// <summary>
    /// Запись лога в xml файл.
    /// </summary>
    public void fSaveLogToFile() {
        //Создаём файл документа и его корень.
        XmlDocument doc = new XmlDocument();
        XmlNode root = doc.AppendChild(doc.CreateElement("Log"));

        /*
         * Пишем данные.
         */
        for(int i = 0;i < logList.Count; i++) {            
            // Names go Log_0, Log_1 and so on within the current batch, so numbering starts over
            // in each file.
            XmlElement logElement = doc.CreateElement("Log_" + i);
            logElement.SetAttribute("time", logList[i].time);
            logElement.SetAttribute("key", logList[i].key);
            // Concatenating with "" turns null into an empty string and anything else into its
            // ToString.
            logElement.SetAttribute("item", "" + logList[i].item);
            root.AppendChild(logElement);
        }

        /*
         * Имя файла зависит от его времени записи(дата, число, месяц, час, минута, секунда).
         */
        currentDate = DateTime.Now;
        // The name is local time down to the second; the fields are not zero-padded, so 9 minutes
        // appears as "9".
        string date = currentDate.Year + "." + currentDate.Month + "." + currentDate.Day + "." + currentDate.Hour + "." + currentDate.Minute + "." + currentDate.Second;
        doc.Save(path + "/LogOf_" + date + ".xml");
    }
}
