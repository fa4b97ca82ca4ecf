// Stands in for the maker's library Evdania.Logger (class Evdania.Logger.Logger).
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using log4net.Repository;

namespace Evdania.Logger
{
    /// <summary>
    /// The program's log, a log4net logger. While log4net has no configuration, it writes to
    /// Evdania.log in the temp folder.
    /// </summary>
    public static class Logger
    {
        static Logger()
        {
            ILoggerRepository repository = LogManager.GetRepository(typeof(Logger).Assembly);
            if (!repository.Configured)
            {
                var layout = new PatternLayout("%date %-5level %message%newline");
                layout.ActivateOptions();
                var appender = new FileAppender
                {
                    File = Path.Combine(Path.GetTempPath(), "Evdania.log"),
                    AppendToFile = true,
                    Layout = layout,
                    LockingModel = new FileAppender.MinimalLock()
                };
                appender.ActivateOptions();
                BasicConfigurator.Configure(repository, appender);
            }
            Log = LogManager.GetLogger(typeof(Logger).Assembly, "Evdania");
        }

        public static ILog Log { get; private set; }

        /// <summary>
        /// Takes the log4net configuration from the calling assembly's configuration file
        /// (&lt;assembly&gt;.dll.config) when there is one; otherwise the log stays as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitializeFromCallingAssembly()
        {
            string location = Assembly.GetCallingAssembly().Location;
            if (string.IsNullOrEmpty(location))
            {
                return;
            }

            var configFile = new FileInfo(location + ".config");
            if (configFile.Exists)
            {
                XmlConfigurator.Configure(LogManager.GetRepository(typeof(Logger).Assembly), configFile);
            }
        }
    }
}
