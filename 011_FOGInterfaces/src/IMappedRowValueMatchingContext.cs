using ESRI.ArcGIS.Geodatabase;

namespace FOG.Interfaces
{
    /// <summary>
    /// Provides access to state information for MatchedValueProviders (=context).
    /// </summary>
    public interface IMappedRowValueMatchingContext
    {
        // The MatchedValueProvider doing the matching. This is needed for e.g. RowAssociation.
        IMappedRowValueMatcher SourceValuesMatcher { get; }

        /// <summary>
        /// The TargetDataset (datasource) of the current matching process. This is needed for securing that there
        /// will be only 1 query for each matcher. 
        /// </summary>
        ITable TargetDataset { get; }
    }
}
