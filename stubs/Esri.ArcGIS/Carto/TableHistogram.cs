// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (TableHistogram).
namespace ESRI.ArcGIS.Carto
{
    public class TableHistogram : TableHistogramClass
    {
    }
}
