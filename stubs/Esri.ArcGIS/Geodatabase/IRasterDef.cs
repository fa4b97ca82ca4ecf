// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterDef).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterDef
    {
        ISpatialReference SpatialReference { get; set; }
        bool IsMosaic { get; set; }
    }
}
