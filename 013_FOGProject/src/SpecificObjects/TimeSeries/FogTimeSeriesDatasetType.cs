/*
 * Base description of a time series dataset kind, holding its table layout and starting as
 * editable.
 */
using FOG.Interfaces;

namespace FOG.Project.SpecificObjects.TimeSeries {
    public abstract class FogTimeSeriesDatasetType : IFogTimeDataDatasetType {
        protected FogTimeSeriesDatasetType() {
            IsEditable = true;
        }

        public abstract int NummericCode { get; }

        public IFogTimeSeriesTableLayout TableLayout { get; set; }

        public bool IsEditable { get; set; }
    }
}
