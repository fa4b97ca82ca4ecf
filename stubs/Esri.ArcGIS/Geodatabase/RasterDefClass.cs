// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (RasterDefClass).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public class RasterDefClass : IRasterDef
    {
        public ISpatialReference SpatialReference { get; set; }
        public bool IsMosaic { get; set; }
    }
}
