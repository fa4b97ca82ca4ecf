// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IActiveViewEvents_Event).
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    public delegate void IActiveViewEvents_AfterDrawEventHandler(IDisplay Display, esriViewDrawPhase phase);
    public delegate void IActiveViewEvents_ContentsChangedEventHandler();
    public delegate void IActiveViewEvents_ContentsClearedEventHandler();
    public delegate void IActiveViewEvents_FocusMapChangedEventHandler();
    public delegate void IActiveViewEvents_ItemAddedEventHandler(object Item);
    public delegate void IActiveViewEvents_ItemDeletedEventHandler(object Item);
    public delegate void IActiveViewEvents_SelectionChangedEventHandler();
    public delegate void IActiveViewEvents_SpatialReferenceChangedEventHandler();
    public delegate void IActiveViewEvents_ViewRefreshedEventHandler(IActiveView view, esriViewDrawPhase phase, object Data, IEnvelope envelope);

    /// <summary>
    /// Unlike the ArcObjects interface, no AfterItemDraw or ItemReordered event is declared, so
    /// handlers for those notifications cannot be attached through this stub.
    /// </summary>
    public interface IActiveViewEvents_Event
    {
        event IActiveViewEvents_AfterDrawEventHandler AfterDraw;
        event IActiveViewEvents_ContentsChangedEventHandler ContentsChanged;
        event IActiveViewEvents_ContentsClearedEventHandler ContentsCleared;
        event IActiveViewEvents_FocusMapChangedEventHandler FocusMapChanged;
        event IActiveViewEvents_ItemAddedEventHandler ItemAdded;
        event IActiveViewEvents_ItemDeletedEventHandler ItemDeleted;
        event IActiveViewEvents_SelectionChangedEventHandler SelectionChanged;
        event IActiveViewEvents_SpatialReferenceChangedEventHandler SpatialReferenceChanged;
        event IActiveViewEvents_ViewRefreshedEventHandler ViewRefreshed;
    }
}
