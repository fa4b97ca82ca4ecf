// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IRasterRenderer).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    public interface IRasterRenderer
    {
        IRaster Raster { get; set; }
        object ResamplingType { get; set; }
        void Update();
    }
}
