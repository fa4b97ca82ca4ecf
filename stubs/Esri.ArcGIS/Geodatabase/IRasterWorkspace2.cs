// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterWorkspace2).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterWorkspace2 : IRasterWorkspace
    {
        IRasterDataset CreateRasterDataset(string Name, string Format, IPoint Origin, int ColumnCount, int RowCount, double cellsizeX, double cellsizeY, int NumBands, rstPixelType PixelType, ISpatialReference SpatialReference, bool Permanent);
    }
}
