using System;
using System.Collections.Generic;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative;

namespace FOG.Project.HystemExtran7.Results
{
    /// <summary>
    /// The static results of one native result database, read by He7NativeResultsDatabase and
    /// looked up by object id for the result tables.
    /// </summary>
    internal sealed class He7SimulationResults : IHe7SimulationResults
    {
        private He7NativeResultsDatabase m_database = new He7NativeResultsDatabase();

        public void LoadOutputFile(string outputFile, IFogProgressBar progressBar)
        {
            DataPath = outputFile;
            m_database.Load(outputFile, progressBar);
        }

        /// <summary>
        /// Static results carry no time steps.
        /// </summary>
        public ISimulationTimingData TimingData => null;

        public string DataPath { get; set; }

        public IHe7ResultName FullName { get; set; }

        /// <summary>
        /// Each lookup gives null for an id the database holds no result of.
        /// </summary>
        public IHe7NativeManholeStaticResults ReadStaticManholeResults(string id)
        {
            return m_database.StaticManholeResults?.GetStaticResult(id);
        }

        public IHe7NativePipeStaticResults ReadStaticPipeResults(string id)
        {
            return m_database.StaticPipeResults?.GetStaticResult(id);
        }

        public IHe7NativeInletStaticResults ReadStaticInletResults(string id)
        {
            return m_database.StaticInletResults?.GetStaticResult(id);
        }

        public IHe7NativeStormwaterTreatmentResults ReadStaticStormwaterTreatmentResults(string id)
        {
            return m_database.StaticStormwaterTreatmentResults?.GetStaticResult(id);
        }

        public List<He7ResultType> ResultTypes => m_database.ResultTypes;

        public He7ResultFunction ResultFunction => m_database.ResultFunction;

        public void Dispose()
        {
            m_database?.Dispose();
            m_database = null;
        }
    }
}
