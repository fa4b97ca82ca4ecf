/*
 * Short extension methods on ILogger that pass a message template and its arguments on to the
 * standard LogWarning and LogError calls.
 */
using System;
using Microsoft.Extensions.Logging;

namespace evdania.Hub.Integration.Cli
{
    public static class LoggingEx
    {
        public static void Warning(this ILogger log, string message, params object[] args)
            => log.LogWarning(message, args);

        public static void Error(this ILogger log, Exception ex, string message, params object[] args)
            => log.LogError(ex, message, args);
    }
}
