// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterCursor).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterCursor
    {
        IPixelBlock PixelBlock { get; }
        IPnt TopLeft { get; }
        bool Next();
        void Reset();
    }
}
