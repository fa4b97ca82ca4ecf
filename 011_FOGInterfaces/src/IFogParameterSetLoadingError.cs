namespace FOG.Interfaces
{
    // information about errors occured during loading a parameter-set (like data integrity errors detected in dataset)
    // error occured while loading are decribed in DatasetLoadingErrors properties.
    // The IsError doesn't depend on those informations, but on nonsense in parameter-set structure.
    // Additionally, if the parameter-set doesn't allow to work with errors (but using operations), you must specify it in the IsError property.
    public interface IFogParameterSetLoadingError
    {
        /// <summary>
        /// Name of the parameter set the errors belong to.
        /// </summary>
        string ParameterSetName { get;}

        /// <summary>
        /// Errors found while loading the data.
        /// </summary>
        IFogRowProvidingDatasetLoadingError[] DatasetLoadingErrors { get;}

        /// <summary>
        /// True when the set cannot be used, independent of DatasetLoadingErrors.
        /// </summary>
        bool IsError { get;}


        /// <summary>
        /// Resolves the loading errors by deleting the faulty rows or by renaming duplicate ids.
        /// </summary>
        void ResolveByDeletingRowsWithErrors();

        void ResolveByRenamingDuplicates();

        /// <summary>
        /// Unloads the dataset without resolving its errors.
        /// </summary>
        void UnloadDataset();
    }
}
