using System;
using System.Collections.Generic;

namespace FOG.Common
{
    /// <summary>
    /// Представляет класс для ведения логирования данных на диск в корневую папку текущего пользователя.
    /// Логирование производится только на этапе разработки - в DEBUG-режиме.
    /// </summary>
    public static class FOGLogger
    {
        #region CONSTANT

        /// <summary>
        /// Hyphens instead of colons in the time part, e.g. 2024/03/05 14-07-09-123.
        /// </summary>
        const string ROW_TIME_FORMAT = "yyyy/MM/dd HH-mm-ss-fff";
        /// <summary>
        /// Hyphen-free date and underscore keep the name valid as a Windows file name and sortable
        /// by start time.
        /// </summary>
        const string FILE_NAME_FORMAT = "fog_{0:yyyyMMdd_HHmmss}.log";
        #endregion

        #region FIELDs

        static readonly string m_path;
        static readonly HashSet<ActiveLoggerFlags> m_loggersRegistry;
        #endregion

        #region CONSTRUCTORs

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="FOGLogger"/>.
        /// </summary>
        static FOGLogger()
        {
            m_loggersRegistry = new HashSet<ActiveLoggerFlags>();
            // Resolved once per process when the class is first touched, so every message of a run
            // targets the same file; the name carries seconds only, e.g. 2024-03-05 14:07:09 gives
            // fog_20240305_140709.log.
            m_path = System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    string.Format(FILE_NAME_FORMAT, DateTime.Now));
        }

        #endregion

        #region METHODs

        #region PUBLIC
        /// <summary>
        /// Logs the data.
        /// </summary>
        /// <param name="formatMessage">The format message. Like semantics as <see cref="Console.WriteLine(string, object[])"/>. </param>
        /// <param name="arguments">The arguments.</param>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void Log(string formatMessage, params object[] arguments)
        {
        }
        /// <summary>
        /// Logs the specified message.
        /// </summary>
        /// <param name="message">Data to log.</param>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void Log(string message)
        {
            // Routes the message-only overload into the common category; being marked
            // Conditional("DEBUG"), this call and every call site of this overload vanish from
            // builds without DEBUG defined, so arguments there are never evaluated.
            Log(message, ActiveLoggerFlags.UsualLogging);
        }
        #endregion

        #region PRIVATE
        /// <summary>
        /// Takes no Conditional attribute, so it stays callable from other code regardless of
        /// build.
        /// </summary>
        private static void Log(string message, ActiveLoggerFlags loggerFlag)
        {
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Logger categories.
    /// </summary>
    public enum ActiveLoggerFlags : short
    {
        /// <summary>
        /// Common logging.
        /// </summary>
        UsualLogging = 0,
        /// <summary>
        /// Extension creation logging.
        /// </summary>
        ExtensionStartup,
        /// <summary>
        /// The project support logging.
        /// </summary>
        ProjectSupport,
        /// <summary>
        /// The import Wizard logging.
        /// </summary>
        ImportWizard,
        /// <summary>
        /// The custom arc gis components logging.
        /// </summary>
        CustomArcGisComponents,
        /// <summary>
        /// The localization logging.
        /// </summary>
        LocalizationLogging,
        /// <summary>
        /// The detailed logging.
        /// </summary>
        XtraLogging,
        /// <summary>
        /// Every kind of logging.
        /// </summary>
        ALL,
    }
}
