using ESRI.ArcGIS.Display;
using FOG.Interfaces;
using System;

namespace FOG.Project
{
    /// <summary>
    /// This class defines all features associated with separate storm sites.
    /// </summary>
    /// <seealso cref="FOG.Project.FogSiteLayer" />
    /// <seealso cref="FOG.Interfaces.IFogSeparateSiteLayer" />
    /// <seealso cref="FOG.Interfaces.IFogSiteLayer" />
    public sealed class FogSeparateSiteLayer : FogSiteLayer, IFogSeparateSiteLayer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FogSeparateSiteLayer" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="graphicSymbolConstructor">The graphic symbol constructor.</param>
        /// <param name="extension">The extension.</param>
        public FogSeparateSiteLayer(string name, Func<ISymbol> graphicSymbolConstructor, IBelnoTra extension)
            : base(name, graphicSymbolConstructor, extension)
        {
            // Point sources are the sanitary (separate) site layer.
            LayerType = SiteLayerType.Sanitary;
        }
    }
}
