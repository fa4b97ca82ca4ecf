// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IActiveView).
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Lacks ArcObjects IActiveView members such as ExtentStack and ShowSelection.
    /// </summary>
    public interface IActiveView
    {
        IEnvelope Extent { get; set; }
        IEnvelope FullExtent { get; set; }
        IMap FocusMap { get; set; }
        IScreenDisplay ScreenDisplay { get; }
        IGraphicsContainer GraphicsContainer { get; }
        bool IsActive();
        tagRECT ExportFrame { get; }
        void Activate(int hWnd);
        void Deactivate();
        void Refresh();
        void PartialRefresh(esriViewDrawPhase phase, object Data, IEnvelope envelope);
        void ContentsChanged();
        void Output(long hDC, int Dpi, ref tagRECT pixelBounds, IEnvelope visibleBounds, ITrackCancel TrackCancel);
    }
}
