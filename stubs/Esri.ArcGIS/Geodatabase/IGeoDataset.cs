// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IGeoDataset).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IGeoDataset
    {
        IEnvelope Extent { get; }
        ISpatialReference SpatialReference { get; }
    }
}
