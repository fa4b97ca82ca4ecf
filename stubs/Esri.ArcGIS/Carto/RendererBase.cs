// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (RendererBase).
using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>What renderers share: drawing each feature with the symbol chosen for it.</summary>
    public abstract class RendererBase : IFeatureRenderer, ILegendInfo
    {
        public virtual bool CanRender(IFeatureClass featClass, IDisplay Display) => featClass != null;

        /// <summary>
        /// Empty here; ArcObjects renderers add the fields they need to the filter's SubFields.
        /// </summary>
        public virtual void PrepareFilter(IFeatureClass fc, IQueryFilter QueryFilter)
        {
        }

        public void Draw(IFeatureCursor Cursor, esriDrawPhase DrawPhase, IDisplay Display, ITrackCancel TrackCancel)
        {
            for (IFeature feature = Cursor.NextFeature(); feature != null; feature = Cursor.NextFeature())
            {
                if (TrackCancel != null && !TrackCancel.Continue()) return;
                var symbol = get_SymbolByFeature(feature);
                if (symbol == null || feature.Shape == null) continue;
                Display.SetSymbol(symbol);
                symbol.Draw(feature.Shape);
            }
        }

        public abstract ISymbol get_SymbolByFeature(IFeature Feature);

        public bool get_RenderPhase(esriDrawPhase DrawPhase) => DrawPhase == esriDrawPhase.esriDPGeography;

        public abstract int LegendGroupCount { get; }
        public ILegendItem LegendItem => null;
        public bool SymbolsAreGraduated { get; set; }
        public abstract ILegendGroup get_LegendGroup(int Index);

        internal static object ValueOf(IFeature feature, string field)
        {
            int index = feature.Fields.FindField(field);
            return index < 0 ? null : feature.get_Value(index);
        }
    }
}
