// Stands in for the maker's library Evdania.IO (class Evdania.IO.Logger.Log).
using System;
using System.Globalization;
using System.IO;

namespace Evdania.IO.Logger
{
    /// <summary>
    /// Appends messages and exceptions with a time stamp to the log file (Evdania.log in the temp
    /// folder unless LogFile is set).
    /// </summary>
    public static class Log
    {
        private static readonly object _lock = new object();

        public static string LogFile { get; set; } = Path.Combine(Path.GetTempPath(), "Evdania.log");

        public static void Message(string message)
        {
            lock (_lock)
            {
                File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + message + Environment.NewLine);
            }
        }

        public static void Message(Exception ex)
        {
            Message(ex.GetType().Name + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
        }
    }
}
