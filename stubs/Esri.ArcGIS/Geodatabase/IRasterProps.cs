// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterProps).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterProps
    {
        int Width { get; set; }
        int Height { get; set; }
        IEnvelope Extent { get; set; }
        rstPixelType PixelType { get; set; }
        ISpatialReference SpatialReference { get; set; }
        object NoDataValue { get; set; }
        IPnt MeanCellSize();
    }
}
