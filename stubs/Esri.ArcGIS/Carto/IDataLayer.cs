// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IDataLayer).
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Carto
{
    public interface IDataLayer
    {
        IName DataSourceName { get; set; }
    }
}
