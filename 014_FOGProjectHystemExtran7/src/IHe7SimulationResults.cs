using FOG.Interfaces;
using System;
using System.Collections.Generic;

namespace FOG.Project.HystemExtran7
{
    /// <summary>
    /// Schnittstelle für den Zugriff auf Simulationsergebnisse.
    /// </summary>
    public interface IHe7SimulationResults : IDisposable
    {
        /// <summary>
        /// Loads an output file. The progress bar reports progress while the file is read.
        /// </summary>
        void LoadOutputFile(string outputFile, IFogProgressBar progressBar);

        ISimulationTimingData TimingData { get; }

        /// <summary>
        /// DataPath and FullName can both be written, so callers set them from outside.
        /// </summary>
        string DataPath { get; set; }

        /// <summary>
        /// Rufen Sie den IHe7ResultName für dieses Result ab oder legen Sie ihn fest.
        /// </summary>
        IHe7ResultName FullName { get; set; }

        /// <summary>
        /// Each Read method takes an item id and returns the static results for that kind of
        /// object.
        /// </summary>
        IHe7NativeManholeStaticResults ReadStaticManholeResults(string id);

        IHe7NativePipeStaticResults ReadStaticPipeResults(string id);

        IHe7NativeInletStaticResults ReadStaticInletResults(string id);

        IHe7NativeStormwaterTreatmentResults ReadStaticStormwaterTreatmentResults(string id);

        /// <summary>
        /// Lists the result types that are available for these results.
        /// </summary>
        List<He7ResultType> ResultTypes { get; }

        He7ResultFunction ResultFunction { get; }
    } 
}
