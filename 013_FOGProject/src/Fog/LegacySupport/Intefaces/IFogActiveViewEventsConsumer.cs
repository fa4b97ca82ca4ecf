using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace Fog.LegacySupport.Intefaces
{
    /// <summary>
    /// Receives the view events an emitter relays from the host's active view.
    /// </summary>
    public interface IFogActiveViewEventsConsumer
    {
        void AfterDraw(IDisplay display, esriViewDrawPhase phase);

        void ViewRefreshed(IActiveView view, esriViewDrawPhase phase, object data, IEnvelope envelope);

        void FocusMapChanged();

        void SelectionChanged();
    }
}
