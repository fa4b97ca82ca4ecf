// Stands in for the ArcObjects library ESRI.ArcGIS.Display (IDisplay).
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    public interface IDisplay
    {
        IDisplayTransformation DisplayTransformation { get; set; }
        /// <summary>The device context drawn into, a pointer wide (64 bits under Mono).</summary>
        long hDC { get; }
        IEnvelope ClipEnvelope { get; set; }
        void StartDrawing(long hDC, short cacheID);
        void FinishDrawing();
        void SetSymbol(ISymbol sym);
        void DrawPoint(IGeometry Point);
        void DrawMultipoint(IGeometry multipoint);
        void DrawPolyline(IGeometry polyline);
        void DrawPolygon(IGeometry polygon);
        void DrawRectangle(IEnvelope rectangle);
        void DrawText(IGeometry shape, string Text);
    }
}
