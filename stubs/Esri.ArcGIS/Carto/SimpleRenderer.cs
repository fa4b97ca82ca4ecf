// Stands in for the ArcObjects library ESRI.ArcGIS.Carto (SimpleRenderer).
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>Draws every feature with one symbol.</summary>
    public class SimpleRenderer : RendererBase, ISimpleRenderer
    {
        public ISymbol Symbol { get; set; }
        public string Label { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;

        public override ISymbol get_SymbolByFeature(IFeature Feature) => Symbol;

        public override int LegendGroupCount => 1;

        public override ILegendGroup get_LegendGroup(int Index)
        {
            var group = new LegendGroupClass();
            group.AddClass(new LegendClassClass { Label = Label, Description = Description, Symbol = Symbol });
            return group;
        }
    }
}
