/*
 * Reads a simulation results database and holds its static results. Load first opens the database
 * and finds which result types it holds by matching each program name in its prog infos against
 * ResultTypeNames. It then reads the aggregation function and hands the open database to
 * He7NativeResultDatabaseImporter, which fills the four static result collections. Progress is
 * split into two weighted parts, one for detection and one for the import.
 */
using System;
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Results;
using Evdania.Extran.Database;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative
{
    internal class He7NativeResultsDatabase : IHe7NativeResultsDatabase
    {
        /// <summary>
        /// Indexed by the integer value of He7ResultType, so the order here must match the enum;
        /// entry 0 is an empty name.
        /// </summary>
        internal static readonly string[] ResultTypeNames =
        {
            "",
            "HYSTEM",
            "EXTRAN",
            "ZEBEV",
            "EXTRAN_2D",
            "LZ-HE-SERIE",
            "LZ-HE-EINZEL",
            "LZ-HE-ZEBEV",
            "HE-Modell"
        };

        public He7NativeResultsDatabase()
        {
            ResultTypes = new List<He7ResultType>();
        }

        ~He7NativeResultsDatabase()
        {
            Dispose(false);
        }

        private string DatasetPath { get; set; }

        public List<He7ResultType> ResultTypes { get; private set; }
        
        public He7ResultFunction ResultFunction { get; private set; }

        private string GetResultTypeName(He7ResultType resultType)
        {
            return ResultTypeNames[(int)resultType];
        }

        public void Load(string datasetPath, IFogProgressBar progressBar)
        {
            var possibleResultTypes = new List<He7ResultType>();
            DatasetPath = datasetPath;
            // Weights 1 and 10 give type detection about 1/11 of the bar and the result import
            // about 10/11.
            progressBar.PrepareWeightedTaskSharing(new []{1, 10});


            // Declared outside the first share so the same open database carries over into the
            // second share and is closed after both.
            DirectDatabase db;
            using (progressBar.CreateShareCoverer())
            {
                db = new DirectDatabase();
                db.Open(DatasetPath);
                List<EvdaniaProgInfo> programmInfo = db.GetProgInfos();

                    this.GetHe7ResultFunction(db);
                foreach (He7ResultType resultType in (He7ResultType[]) Enum.GetValues(typeof(He7ResultType)))
                {
                    // A type counts as present when any prog info's Programm equals its name
                    // exactly, for example "EXTRAN" but not "extran".
                    if (programmInfo.Find(e => e.Programm.Equals(GetResultTypeName(resultType))) != null)
                    {
                        possibleResultTypes.Add(resultType);
                    }
                }
            }

            using (var pb = progressBar.CreateShareCoverer())
            {
                this.LoadResultsFromDatabase(db, pb, possibleResultTypes);
            }
            db.Close();
            // ResultTypes is replaced only after the import has finished.
            this.ResultTypes = possibleResultTypes;
        }

        /// <summary>
        /// Maps the German function text to the enum, for example "Summe" to SUM; any other text,
        /// including an empty one, becomes NONE.
        /// </summary>
        private void GetHe7ResultFunction(DirectDatabase directDatabase)
        {
            var txt = directDatabase.GetFunction();
            He7ResultFunction resultFunction;
            switch (txt)
            {
                case "Maximum":
                    resultFunction = He7ResultFunction.MAX;
                    break;
                case "Minimum":
                    resultFunction = He7ResultFunction.MIN;
                    break;
                case "Summe":
                    resultFunction = He7ResultFunction.SUM;
                    break;
                case "Differenz":
                    resultFunction = He7ResultFunction.DIFF;
                    break;                    
                default:
                    resultFunction = He7ResultFunction.NONE;
                    break;
            }

            this.ResultFunction = resultFunction;
        }

        public IHe7NativeStaticResultsCollection<IHe7NativeManholeStaticResults> StaticManholeResults { get; private set; }
        public IHe7NativeStaticResultsCollection<IHe7NativePipeStaticResults> StaticPipeResults { get; private set; }
        public IHe7NativeStaticResultsCollection<IHe7NativeInletStaticResults> StaticInletResults { get; private set; }

        public IHe7NativeStaticResultsCollection<IHe7NativeStormwaterTreatmentResults> StaticStormwaterTreatmentResults
        {
            get;
            private set;
        }


        private void LoadResultsFromDatabase(
            DirectDatabase db, 
            IFogProgressBar progressBar, 
            List<He7ResultType> resultTypes)
        {
            // Every load replaces all four collections with empty ones, so results from an earlier
            // load are dropped before the importer, given this database, fills them.
            StaticManholeResults = new He7NativeManholeResultCollection();
            StaticPipeResults = new He7NativePipeResultCollection();
            StaticInletResults = new He7NativeInletResultCollection();
            StaticStormwaterTreatmentResults = new He7NativeStormwaterTreatmentResultCollection();

            var importer = new He7NativeResultDatabaseImporter(db);
            importer.ImportStaticResultsToDatabase(this, progressBar, resultTypes);
        }

        /// <summary>
        /// Nothing to release: the DirectDatabase is already closed at the end of Load.
        /// </summary>
        public void Close()
        {
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Holds no unmanaged state; disposing only suppresses the finalizer.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                GC.SuppressFinalize(this);
            }
        }
    }
}
