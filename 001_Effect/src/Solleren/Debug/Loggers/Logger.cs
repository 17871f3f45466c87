/*
 * Copies each log message to the in-game console and appends it to a per-day file under
 * Application.persistentDataPath/logs. UnityLogger creates the shared Logger with this target
 * during its static initialization.
 */
using System;
using System.IO;
using UnityEngine;

namespace Solleren.Debug.Loggers
{
    /// <summary>
    /// ログメッセージをUnityClientに渡す
    /// ファイルを出力
    /// </summary>
    public class LogTargetUnityClient : ILogTarget
    {
        /// <summary>
        /// The trailing slash lets file names be appended directly.
        /// </summary>
        private readonly string LogsDirectoryPath = Application.persistentDataPath + "/logs/";

        public void Notice(string message)
        {
            AddToConsole(message, "Notice");
            Write(message, "Notice");
        }

        public void Warning(string message)
        {
            UnityEngine.Debug.LogWarning(message);
            AddToConsole(message, "Warning");
            Write(message, "Warning");
        }

        public void Error(string message)
        {
            UnityEngine.Debug.LogWarning(message);
            AddToConsole(message, "Error");
            Write(message, "Error");
        }

        private void AddToConsole(string message, string type)
        {
            Console.AddLine("[" + type +"] " + message);
        }

        /// <summary>
        /// Looked up on every message by scene path, so logging needs GUI/GUIController to exist.
        /// </summary>
        private ConsoleGUIController Console
        {
            get { return (ConsoleGUIController)GameObject.Find("GUI/GUIController").GetComponent("ConsoleGUIController"); }
        }

        /// <summary>
        /// Creates the folder on demand and opens the file in append mode for each message. The
        /// file name is the local date in yyyyMMdd form plus .log, so one file collects a day's
        /// messages.
        /// </summary>
        private void Write(string message, string type)
        {
            if (!Directory.Exists(LogsDirectoryPath))
            {
                Directory.CreateDirectory(LogsDirectoryPath);
            }

            using (StreamWriter writer = new StreamWriter(LogsDirectoryPath + DateTime.Now.ToString("yyyyMMdd") + ".log", true))
            {
                writer.WriteLine("[" + type + "] " + message);
            }
        }
    }

    public class UnityLogger
    {
        /// <summary>
        /// Built once when UnityLogger is first used, so Instance returns the same initialised
        /// Logger each time.
        /// </summary>
        private static readonly Logger logger = InitializeLogger();

        private static Logger InitializeLogger()
        {
            Logger.Instance.Initialize(new LogTargetUnityClient());
            return Logger.Instance;
        }

        public static Logger Instance
        {
            get { return logger; }
        }
    }
}
