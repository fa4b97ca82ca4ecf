// Stands in for the maker's library Evdania.Logger (class Evdania.Logger.Log).
using System;

namespace Evdania.Logger
{
    /// <summary>
    /// Short form of the program's log (Logger.Log): messages at info level, exceptions at error
    /// level with their stack.
    /// </summary>
    public static class Log
    {
        public static void Message(string message)
        {
            Logger.Log.Info(message);
        }

        public static void Message(Exception ex)
        {
            Logger.Log.Error(ex.Message, ex);
        }

        public static void Error(string message)
        {
            Logger.Log.Error(message);
        }

        public static void Warn(string message)
        {
            Logger.Log.Warn(message);
        }

        public static void Info(string message)
        {
            Logger.Log.Info(message);
        }

        public static void Debug(string message)
        {
            Logger.Log.Debug(message);
        }

        public static void Fatal(string message)
        {
            Logger.Log.Fatal(message);
        }
    }
}
