using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.TabularData
{
    /// <summary>
    /// Table layout of a time series: the columns and units of the series and the converter
    /// between its time values and the time axis. Each row stands for itself, so a change in one
    /// row leaves the others as they are.
    /// </summary>
    public abstract class FogTimeSeriesDataFormat : FogTableBasedSpecialItemFormat, IFogTimeSeriesTableLayout
    {
        public IFogTimeInfoConverter TimeConverter { get; protected set; }

        /// <summary>
        /// Caption of the characteristic the series shows.
        /// </summary>
        public string CharacteristicText { get; protected set; }

        public override bool ContainsInterconnectedValues
        {
            get { return false; }
        }
    }
}
