using System;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport
{
    /// <summary>
    /// Interface for representing a collection of file bases objects in the HYSTEM/EXTRAN 7 file bases format.
    /// </summary>
    public interface IHe7NativeObjectDatabase : IDisposable
    {
        /// <summary>
        /// Loads all the data from the given database.
        /// <para/>
        /// Note: The underlying databases can be auto-generated or mapped to individual properties
        /// for easier usage.
        /// </summary>
        /// <param name="datasetPath">
        /// The file base (file system path or combination of file system path and sub path).
        /// </param>
        /// <param name="progressBar">
        /// The progress bar used to display loading progress.
        /// </param>
        void Load(string datasetPath, IFogProgressBar progressBar);
    }
}
