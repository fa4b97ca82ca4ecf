/*
 * Builds a time series workspace holding two outlet datasets, each looked up by the type code read
 * from its own dataset type.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.TimeSeries
{
    #region Usings

    using FOG.Interfaces;
    using FOG.Project.SpecificObjects;
    using FOG.Project.SpecificObjects.TimeSeries;

    #endregion

    /// <summary>
    ///     Represents HYSTEM-EXTRAN 7 specific time series workspace.
    /// </summary>
    internal sealed class He7TimeSeriesWorkspace
        : FogTableBasedSpecialWorkspace<TimeSeriesTypes, IHe7TimeSeriesDataset>,
          IHe7TimeSeriesWorkspace
    {
        protected override void AddDatasets()
        {
            AddDataset(new He7OutletFullTimeDataset(CurrentStructure, this));
            AddDataset(new He7OutletTideTimeDataset(CurrentStructure, this));
        }

        /// <summary>
        /// The code comes from the dataset's DatasetType, so each dataset's lookup key is set by
        /// the type it was built with.
        /// </summary>
        protected override TimeSeriesTypes GetDatasetTypeCode(IHe7TimeSeriesDataset dataset) => dataset.DatasetType.Code;

        #region IHe7TimeSeriesWorkspace Members

        /// <summary>
        /// Explicit interface indexer that forwards to the base workspace indexer for the given
        /// type code.
        /// </summary>
        IHe7TimeSeriesDataset IHe7TimeSeriesWorkspace.this[TimeSeriesTypes typeCode] => this[typeCode];

        #endregion
    }
}
