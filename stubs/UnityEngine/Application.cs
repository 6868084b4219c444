// Stand-in for Unity's engine: Application (data path, platform, language, quit, log messages) and Debug.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer }
    public enum SystemLanguage { English, French, German, Russian }
    public enum LogType { Error, Log, Exception }
    public delegate void LogCallback(string condition, string stackTrace, LogType type);

    public static class Application
    {
        /// <summary>Settable by the host (tests use a temp folder): by default the output's Game/Game_Data, so dataPath + "/../Resources" is Game/Resources, apart from the built-in Resources.</summary>
        public static string dataPath { get; set; }
        /// <summary>Settable by the host.</summary>
        public static RuntimePlatform platform { get; set; }
        /// <summary>Settable by the host: by default the language of the system's UI culture.</summary>
        public static SystemLanguage systemLanguage { get; set; }
        /// <summary>Settable by the host: true runs the game as in the editor (cheats on).</summary>
        public static bool isEditor { get; set; }
        public static string productName { get; set; }
        public static event LogCallback logMessageReceived;

        // dataPath and isEditor are set once: a new start keeps the host's folder and mode.
        static Application() { dataPath = Path.Combine(AppContext.BaseDirectory, "Game", "Game_Data"); fReset(); }

        internal static void fReset()
        {
            platform = RuntimePlatform.WindowsPlayer;
            string ui = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            systemLanguage = ui == "ru" ? SystemLanguage.Russian : ui == "de" ? SystemLanguage.German : ui == "fr" ? SystemLanguage.French : SystemLanguage.English;
            productName = "Game";
            logMessageReceived = null;
        }

        // The quit happens at the end of the frame, after OnApplicationQuit, unless CancelQuit is called in it.
        public static void Quit() { Player.quitRequested = true; }
        public static void CancelQuit() { Player.quitCancelled = true; }

        internal static void fLog(string condition, string stackTrace, LogType type)
        {
            Console.Error.WriteLine(type + ": " + condition);
            if (logMessageReceived != null) logMessageReceived(condition, stackTrace, type);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Application.fLog(message + "", "", LogType.Log); }
        public static void LogError(object message) { Application.fLog(message + "", "", LogType.Error); }
        public static void LogException(Exception exception) { Application.fLog(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception); }
    }
}
