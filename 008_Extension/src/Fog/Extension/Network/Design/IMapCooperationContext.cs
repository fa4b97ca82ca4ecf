using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace FOG.Extension.Network.Design {
    /// <summary>
    /// This interface protects the Network design logic from list of all types of
    /// MapCooperationContext
    /// </summary>
    internal interface IMapCooperationContext: IWeakMapCooperationContext{
        /// <summary>
        /// Draws the geometry in active view.
        /// </summary>
        /// <param name="geometry">The geometry.</param>
        /// <param name="symbol">The symbol.</param>
        void DrawGeometryInActiveView(IGeometry geometry, ISymbol symbol);
        /// <summary>
        /// Gets or sets the manhole symbol.
        /// </summary>
        /// <value>The manhole symbol.</value>
        ISymbol ManholeSymbol { get; set; }
        /// <summary>
        /// Gets or sets the pipe symbol.
        /// </summary>
        /// <value>The pipe symbol.</value>
        ISymbol PipeSymbol { get; set; }
        /// <summary>
        /// Updates the display.
        /// </summary>
        void UpdateScreen();
    }
}
