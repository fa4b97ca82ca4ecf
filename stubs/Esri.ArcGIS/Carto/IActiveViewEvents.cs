// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IActiveViewEvents).
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Lacks the ArcObjects AfterItemDraw and ItemReordered callbacks.
    /// </summary>
    public interface IActiveViewEvents
    {
        void AfterDraw(IDisplay Display, esriViewDrawPhase phase);
        void ContentsChanged();
        void ContentsCleared();
        void FocusMapChanged();
        void ItemAdded(object Item);
        void ItemDeleted(object Item);
        void SelectionChanged();
        void SpatialReferenceChanged();
        void ViewRefreshed(IActiveView view, esriViewDrawPhase phase, object Data, IEnvelope envelope);
    }
}
