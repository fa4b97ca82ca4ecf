// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (IRasterEdit).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    public interface IRasterEdit
    {
        void Write(IPnt tlc, IPixelBlock pixelBlock);
        void Refresh();
    }
}
