// Stands in for the ArcObjects library ESRI.ArcGIS.Display (ISymbol).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public interface ISymbol
    {
        esriRasterOpCode ROP2 { get; set; }
        void Draw(IGeometry Geometry);
        void QueryBoundary(int hDC, ITransformation displayTransform, IGeometry Geometry, IPolygon boundary);
        void ResetDC();
        void SetupDC(int hDC, ITransformation transformation);
    }
}
