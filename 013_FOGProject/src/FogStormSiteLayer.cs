using System;
using FOG.Interfaces;
using ESRI.ArcGIS.Display;

namespace FOG.Project
{
    /// <summary>
    /// This class defines all features associated with storm sites.
    /// </summary>
    /// <seealso cref="FOG.Interfaces.IFogStormSiteLayer" />
    public sealed class FogStormSiteLayer : FogSiteLayer, IFogStormSiteLayer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FogStormSiteLayer" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="graphicSymbolConstructor">The graphic symbol constructor.</param>
        /// <param name="extension">The extension.</param>
        public FogStormSiteLayer(string name, Func<ISymbol> graphicSymbolConstructor, IBelnoTra extension)
            : base(name, graphicSymbolConstructor, extension)
        {
            LayerType = SiteLayerType.Storm;
            // With a pervious level of 0 the impervious level below is 1.
            DefaultPerviousLevel = 0;
        }

        /// <summary>
        /// Gets or sets the default pervious level.
        /// </summary>
        /// <value>
        /// The default pervious level.
        /// </value>
        public double DefaultPerviousLevel { get; set; }

        /// <summary>
        /// Gets the default impervious level.
        /// </summary>
        /// <value>
        /// The default impervious level.
        /// </value>
        public double DefaultImperviousLevel
        {
            // Derived, not stored: pervious 0.3 gives impervious 0.7. There is no check that the
            // pervious level lies between 0 and 1.
            get { return 1 - DefaultPerviousLevel; }
        }

        /// <summary>
        /// Gets a value indicating whether [use custom pervious level].
        /// </summary>
        /// <value>
        /// <c>true</c> if [use custom pervious level]; otherwise, <c>false</c>.
        /// </value>
        public bool UseCustomPerviousLevel
        {
            // Private setter only, and it is never set here, so the value stays false.
            get;
            private set;
        }

    }
}
