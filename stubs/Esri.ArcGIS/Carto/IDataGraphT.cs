// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IDataGraphT).
namespace ESRI.ArcGIS.Carto
{
    public interface IDataGraphT : IDataGraphBase
    {
        IDataGraphTGeneralProperties GeneralProperties { get; }
        int SeriesCount { get; }
        ISeriesProperties AddSeries(string seriesType);
        ISeriesProperties get_Series(int Index);
        IDataGraphTAxisProperties get_AxisProperties(int Index);
    }
}
