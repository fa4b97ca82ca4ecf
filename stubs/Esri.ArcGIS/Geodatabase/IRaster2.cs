// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRaster2).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRaster2 : IRaster
    {
        IRasterDataset RasterDataset { get; }
        IRasterCursor CreateCursorEx(IPnt pixelBlockSize);
        void PixelToMap(int column, int row, out double x, out double y);
        void MapToPixel(double x, double y, out int column, out int row);
        object GetPixelValue(int iBand, int iColumn, int iRow);
    }
}
