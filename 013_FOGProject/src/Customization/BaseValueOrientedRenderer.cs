/*
 * Abstract base for renderers that choose a symbol from a value: subclasses supply the symbol
 * lookup and the legend, and all of them share DefaultSymbol.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using FOG.Interfaces;

namespace FOG.Project.Customization
{
    public abstract class BaseValueOrientedRenderer : IValueOrientedRenderer
    {
        public ISymbol DefaultSymbol { get; set; }

        public abstract ISymbol GetSymbol(object value, object additionalInfo);

        public abstract ILegendGroup MakeLegendGroup();
    }
}
