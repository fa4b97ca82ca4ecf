// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (ITableHistogram).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public interface ITableHistogram
    {
        ITable Table { get; set; }
        string Field { get; set; }
        string NormField { get; set; }
        object Sampling { get; set; }
    }
}
