using FOG.Interfaces;
using System;

namespace FOG.Project.SpecificObjects.Parameters.Errors
{
    /// <summary>
    /// Coupling of a parameterSet with one or several data sets loading error
    /// </summary>
    internal class FogParameterSetLoadingError : IFogParameterSetLoadingError
    {
        private readonly IFogParameterSet m_parameterSet;

        /// <summary>
        /// Constructor of FogParameterSetLoadingError
        /// </summary>
        /// <param name="parameterSet">parameterSet where errors are located</param>
        /// <param name="loadingErrors">list of datasets loading error and rows that contains them</param>
        public FogParameterSetLoadingError(IFogParameterSet parameterSet, params IFogRowProvidingDatasetLoadingError[] loadingErrors)
        {
            // A null parameter set is rejected at construction, while the error list may be empty.
            m_parameterSet = parameterSet ?? throw new ArgumentNullException(nameof(parameterSet));
            // The display name is copied once, so a later rename of the set does not change this
            // error's name.
            ParameterSetName = parameterSet.DisplayName;
            DatasetLoadingErrors = loadingErrors;
        }

        /// <summary>
        /// Name of the parameter set with an errored file
        /// </summary>
        public string ParameterSetName { get; private set; }

        /// <summary>
        /// Dataset cause of the error(s)
        /// </summary>
        public IFogRowProvidingDatasetLoadingError[] DatasetLoadingErrors { get; private set; }

        /// <summary>
        /// True if a resolvable error is detected
        /// </summary>
        public bool IsError
        {
            get
            {
                // With no loading errors passed, this is false and each resolve method below does
                // nothing.
                return DatasetLoadingErrors.Length > 0;
            }
        }

        /// <summary>
        /// Delete rows which provide error when loading
        /// </summary>
        public void ResolveByDeletingRowsWithErrors()
        {
            // Each dataset error deletes its own rows; a failure in one stops the loop and leaves
            // later datasets unresolved.
            foreach (IFogRowProvidingDatasetLoadingError loadingError in DatasetLoadingErrors)
            {
                loadingError.ResolveByDeletingRowsWithErrors();
            }
        }

        /// <summary>
        /// Rename duplicated values if attribute are a required unique one at dataset level
        /// </summary>
        public void ResolveByRenamingDuplicates()
        {
            // Duplicates are renamed dataset by dataset, in the order the errors were passed to
            // the constructor.
            foreach (IFogRowProvidingDatasetLoadingError loadingError in DatasetLoadingErrors)
            {
                loadingError.ResolveByRenamingDuplicates();
            }
        }

        /// <summary>
        /// Remove cached dataset from memory and file lock
        /// </summary>
        public void UnloadDataset()
        {
            // Every errored dataset of this parameter set is unloaded, not only the first one.
            foreach (IFogRowProvidingDatasetLoadingError loadingError in DatasetLoadingErrors)
            {
                loadingError.UnloadDataset();
            }
        }

    }
}
