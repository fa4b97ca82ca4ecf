// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterStorageDef).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterStorageDef
    {
        IPnt CellSize { get; set; }
        int TileHeight { get; set; }
        int TileWidth { get; set; }
    }
}
