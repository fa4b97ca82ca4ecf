using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Extran.Database;
using FOG.Common;
using FOG.Project.HystemExtran7.ExportImport.HeNative;

namespace FOG.Project.HystemExtran7.Results.TimeSerieViewer
{
    /// <summary>
    /// Holds the native result database shown in the result viewer window: the result types it
    /// contains, the function it was written with and the result type that is active.
    /// </summary>
    public class He7NativeResultManager
    {
        public He7NativeResultManager(string databasePath)
        {
            DatabasePath = databasePath;
        }

        public string DatabasePath { get; private set; }

        public IWin32Window ParentWindow { get; set; }

        public string ActiveResultType { get; private set; }

        /// <summary>
        /// Raised when the curves of the active result type are asked for, with that type.
        /// </summary>
        public event EventHandler<string> CurvesRequested;

        /// <summary>
        /// The text of the function the results were written with (for example "Maximum" or
        /// "Summe"); null when the database names none.
        /// </summary>
        public string GetResultFunction()
        {
            return ReadDatabase(db => db.GetFunction());
        }

        /// <summary>
        /// The names of the result types the database holds, in the order of He7ResultType.
        /// </summary>
        public IEnumerable<string> GetResultTypes()
        {
            List<EvdaniaProgInfo> programInfos = ReadDatabase(db => db.GetProgInfos());
            var result = new List<string>();
            foreach (He7ResultType resultType in (He7ResultType[])Enum.GetValues(typeof(He7ResultType)))
            {
                string programName = He7NativeResultsDatabase.ResultTypeNames[(int)resultType];
                if (programInfos.Any(info => string.Equals(info.Programm, programName)))
                {
                    result.Add(resultType.ToString());
                }
            }
            return result;
        }

        /// <summary>
        /// Makes the named result type the active one. Setting the active type again does nothing
        /// unless forced.
        /// </summary>
        public void SetActiveResultType(string resultType, bool force)
        {
            if (!force && string.Equals(ActiveResultType, resultType))
            {
                return;
            }
            if (!GetResultTypes().Contains(resultType))
            {
                throw new He7NativeResultManagerException(string.Format("The result database holds no results of type {0}.", resultType));
            }
            ActiveResultType = resultType;
        }

        /// <summary>
        /// Shows the program entries of the active result type as a report.
        /// </summary>
        public void ShowReports()
        {
            He7ResultType resultType = GetActiveType();
            string programName = He7NativeResultsDatabase.ResultTypeNames[(int)resultType];
            var report = new StringBuilder();
            foreach (EvdaniaProgInfo info in ReadDatabase(db => db.GetProgInfos()).Where(info => string.Equals(info.Programm, programName)))
            {
                report.AppendLine(info.Programm + " " + info.Version);
            }
            CommonUtils.ShowInfoMessage(ParentWindow, report.ToString());
        }

        /// <summary>
        /// Asks for the curves of the active result type.
        /// </summary>
        public void ShowCurves()
        {
            He7ResultType resultType = GetActiveType();
            CurvesRequested?.Invoke(this, resultType.ToString());
        }

        private He7ResultType GetActiveType()
        {
            He7ResultType resultType;
            if (string.IsNullOrEmpty(ActiveResultType) || !Enum.TryParse(ActiveResultType, out resultType))
            {
                throw new He7NativeResultManagerException(Properties.Resources.NO_RESULT_FILE_IS_LOADED);
            }
            return resultType;
        }

        private T ReadDatabase<T>(Func<DirectDatabase, T> read)
        {
            if (string.IsNullOrEmpty(DatabasePath) || !System.IO.File.Exists(DatabasePath))
            {
                throw new He7NativeResultManagerException(Properties.Resources.NO_RESULT_FILE_IS_LOADED);
            }
            var db = new DirectDatabase();
            db.Open(DatabasePath);
            try
            {
                return read(db);
            }
            finally
            {
                db.Close();
            }
        }
    }
}
