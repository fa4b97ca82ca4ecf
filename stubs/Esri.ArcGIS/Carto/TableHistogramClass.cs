// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (TableHistogramClass).
namespace ESRI.ArcGIS.Carto
{
    public class TableHistogramClass : ESRI.ArcGIS.Carto.ITableHistogram
    {
    }
}
