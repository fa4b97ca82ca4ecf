/*
 * Wraps another value-oriented renderer and, when a flow direction is given, turns its line symbol
 * into a directed line symbol with an arrow. GetSymbol first asks BaseRenderer for the plain
 * symbol. If additionalInfo is a bool and the value's magnitude reaches the threshold, it returns
 * a cached directed symbol for that base symbol and direction; otherwise it returns the plain
 * symbol unchanged. BaseRenderer must be set before GetSymbol is called, while MakeLegendGroup
 * tolerates its absence.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using Fog.Application;
using FOG.Interfaces;

namespace FOG.Project.Customization
{
    public class ValueBasedDirectionLineRenderer: BaseValueOrientedRenderer, IValueLineDirectionRenderer
    {
        /// <summary>
        /// Values whose magnitude is below this threshold, such as 0.004 or -0.003, keep the
        /// undirected symbol.
        /// </summary>
        private const double MIN_VALUE_SIGNIFICANT = 0.005;
        /// <summary>
        /// There is one cache per direction, keyed by the base symbol, so each base symbol gets at
        /// most one directed symbol for each direction, and that symbol is reused.
        /// </summary>
        private readonly IDictionary<ISymbol, IFogDirectedLineSymbol> m_straightDirectedSymbolByUndirected = new Dictionary<ISymbol, IFogDirectedLineSymbol>();
        private readonly IDictionary<ISymbol, IFogDirectedLineSymbol> m_oppositeDirectedSymbolByUndirected = new Dictionary<ISymbol, IFogDirectedLineSymbol>();

        public IValueOrientedRenderer BaseRenderer { get; set; }

        public IMarkerSymbol DirectionArrow { get; set; }

        public ValueBasedDirectionLineRenderer()
        {
            // A fresh arrow is the default. Setting DirectionArrow to null makes new directed
            // symbols keep whatever arrow they are created with.
            DirectionArrow = new ArrowMarkerSymbolClass();
        }

        public override ISymbol GetSymbol(object value, object additionalInfo)
        {
            ISymbol undirectedSymbol = BaseRenderer.GetSymbol(value, additionalInfo);
            if (additionalInfo is bool)
            {
                if (Math.Abs(Convert.ToDouble(value)) >= MIN_VALUE_SIGNIFICANT)
                {
                    var straight = (bool) additionalInfo;

                    var dict = straight ? m_straightDirectedSymbolByUndirected : m_oppositeDirectedSymbolByUndirected;
                    IFogDirectedLineSymbol directedSymbol;
                    if (!dict.TryGetValue(undirectedSymbol, out directedSymbol))
                    {
                        // The arrow is cloned only when a directed symbol is created, so assigning
                        // a new DirectionArrow later does not reach symbols already cached.
                        directedSymbol = new FogApplicationFactory().CreateApplication().ExtensionEnvironment.CreateDirectedLineSymbol();
                        if (DirectionArrow != null) directedSymbol.ArrowSymbol = (IMarkerSymbol)((IClone)DirectionArrow).Clone();
                        dict[undirectedSymbol] = directedSymbol;
                    }

                    // The base symbol and direction are assigned again on every call, including
                    // cache hits. The cast fails if the base renderer returns a symbol that is not
                    // a line symbol.
                    directedSymbol.BaseSymbol = (ILineSymbol)undirectedSymbol;
                    directedSymbol.FromToDirection = straight;

                    return (ISymbol) directedSymbol;
                }
                return undirectedSymbol;
            }
            return undirectedSymbol;
        }

        public override ILegendGroup MakeLegendGroup()
        {
            // Without a base renderer, the legend is an empty group.
            return BaseRenderer == null ? new LegendGroupClass() : BaseRenderer.MakeLegendGroup();
        }
    }
}
