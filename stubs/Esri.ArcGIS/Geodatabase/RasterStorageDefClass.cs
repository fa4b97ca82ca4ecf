// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (RasterStorageDefClass).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public class RasterStorageDefClass : IRasterStorageDef
    {
        public IPnt CellSize { get; set; }
        public int TileHeight { get; set; } = 128;
        public int TileWidth { get; set; } = 128;
    }
}
