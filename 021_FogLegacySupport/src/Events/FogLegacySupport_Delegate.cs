using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace Fog.LegacySupport.Events
{
    /// <summary>
    /// legacy events are not subscriable for version event, storing, or object has
    /// references from external environment as arguments.
    /// e.g. esriEditEventsBeforeStartEditing, esriEditEventsCreateFeature,
    ///      esriEditEventsOnDeleteFeature, esriEditEventsFeatureCacheRefilled
    /// </summary>
    internal delegate void NotifyOnlyEventHandler();
    /// <summary>
    /// The flag says whether edits are being saved.
    /// </summary>
    internal delegate void SaveRequestEventHandler(bool save);
    /// <summary>
    /// Returns the consumer's answer; the document emitter turns a missing or failing consumer into
    /// false.
    /// </summary>
    internal delegate bool StoppingEventHandler();
    internal delegate void ObjectChangeEventHandler(IObject objectInvolved);
    /// <summary>
    /// Matches the parameters of the active view refresh notification.
    /// </summary>
    internal delegate void ViewRefreshedEventHandler(IActiveView view, esriViewDrawPhase phase, object data, IEnvelope envelope);
    internal delegate void AfterDrawEventHandler(IDisplay display, esriViewDrawPhase phase);
}
