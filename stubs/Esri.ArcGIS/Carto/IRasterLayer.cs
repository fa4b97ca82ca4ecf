// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IRasterLayer).
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Lacks the ArcObjects BandCount property.
    /// </summary>
    public interface IRasterLayer : ILayer
    {
        string FilePath { get; }
        IRaster Raster { get; }
        IRasterRenderer Renderer { get; set; }
        int ColumnCount { get; }
        int RowCount { get; }
        void CreateFromDataset(IRasterDataset rasterDataset);
        void CreateFromFilePath(string FilePath);
        void CreateFromRaster(IRaster Raster);
    }
}
