// Stand-in for the MetroLog logging library, which the package feed here does not serve: the
// members the app calls (LoggerFactory.GetLogger, ILogger.Info/Warn/Error), writing each line to
// a log file through FileTarget.
using MetroLog.Targets;

namespace MetroLog
{
    public interface ILogger
    {
        void Info(string message, Exception? exception = null);

        void Warn(string message, Exception? exception = null);

        void Error(string message, Exception? exception = null);
    }

    public static class LoggerFactory
    {
        public static ILogger GetLogger(string name) => new Logger(name);

        private sealed class Logger(string name) : ILogger
        {
            public void Info(string message, Exception? exception = null) => FileTarget.Write("INFO", name, message, exception);

            public void Warn(string message, Exception? exception = null) => FileTarget.Write("WARN", name, message, exception);

            public void Error(string message, Exception? exception = null) => FileTarget.Write("ERROR", name, message, exception);
        }
    }
}

namespace MetroLog.Targets
{
    /// <summary>
    /// Appends log lines to MetroLogs/Log.log under the local application data folder.
    /// </summary>
    public static class FileTarget
    {
        private static readonly object Gate = new();

        public static string Path { get; } = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MetroLogs", "Log.log");

        internal static void Write(string level, string logger, string message, Exception? exception)
        {
            string line = $"{DateTime.Now:O}|{level}|{logger}|{message}{(exception == null ? "" : "|" + exception)}{Environment.NewLine}";
            lock (Gate)
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path)!);
                File.AppendAllText(Path, line);
            }
        }
    }
}
