// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (DataGraphTClass).
using System.Collections.Generic;
using System.Linq;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>A graph of series read from tables: what to show, not how it looks.</summary>
    public class DataGraphTClass : IDataGraphT, IDataGraphTGeneralProperties
    {
        private readonly List<ISeriesProperties> m_series = new List<ISeriesProperties>();
        private readonly Dictionary<int, IDataGraphTAxisProperties> m_axes = new Dictionary<int, IDataGraphTAxisProperties>();

        public string Name { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public IDataGraphTGeneralProperties GeneralProperties => this;
        public int SeriesCount => m_series.Count;

        public ISeriesProperties AddSeries(string seriesType)
        {
            var series = new SeriesPropertiesClass(seriesType);
            m_series.Add(series);
            return series;
        }

        public ISeriesProperties get_Series(int Index) => m_series[Index];

        public IDataGraphTAxisProperties get_AxisProperties(int Index)
        {
            if (!m_axes.TryGetValue(Index, out var axis)) m_axes[Index] = axis = new DataGraphTAxisPropertiesClass();
            return axis;
        }

        /// <summary>Reads the series' values from their tables.</summary>
        public void Update(ESRI.ArcGIS.esriSystem.ITrackCancel TrackCancel)
        {
            foreach (var series in m_series.OfType<SeriesPropertiesClass>()) series.Load();
        }
    }
}
