using System.Collections.Generic;

namespace FOG.Project.HystemExtran7.ExportImport
{
    /// <summary>
    /// Interface for representing an HSO file base containing a result files base.
    /// </summary>
    internal interface IHe7NativeResultsDatabase : IHe7NativeObjectDatabase
    {
        /// <summary>
        /// Gets the static manhole results, one collection per object kind.
        /// </summary>
        IHe7NativeStaticResultsCollection<IHe7NativeManholeStaticResults> StaticManholeResults { get; }

        /// <summary>
        /// Gets the static pipe results.
        /// </summary>
        IHe7NativeStaticResultsCollection<IHe7NativePipeStaticResults> StaticPipeResults { get; }

        /// <summary>
        /// Gets the static inlet results.
        /// </summary>
        IHe7NativeStaticResultsCollection<IHe7NativeInletStaticResults> StaticInletResults { get; }

        /// <summary>
        /// Gets the static stormwater treatment result collection.
        /// </summary>
        IHe7NativeStaticResultsCollection<IHe7NativeStormwaterTreatmentResults> StaticStormwaterTreatmentResults
        {
            // Read-only; the collection is supplied by the database, not by callers.
            get;
        }

        /// <summary>
        /// Gets the list of result type that all the objects contains.
        /// </summary>
        List<He7ResultType> ResultTypes { get; }

        /// <summary>
        /// Gets the result function.
        /// </summary>
        He7ResultFunction ResultFunction { get; }
    }
}
