// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (IFeatureRenderer).
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Lacks the ArcObjects ExclusionSet property.
    /// </summary>
    public interface IFeatureRenderer
    {
        bool CanRender(IFeatureClass featClass, IDisplay Display);
        void PrepareFilter(IFeatureClass fc, IQueryFilter QueryFilter);
        void Draw(IFeatureCursor Cursor, esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel);
        ISymbol get_SymbolByFeature(IFeature Feature);
        bool get_RenderPhase(esriDrawPhase DrawPhase);
    }
}
