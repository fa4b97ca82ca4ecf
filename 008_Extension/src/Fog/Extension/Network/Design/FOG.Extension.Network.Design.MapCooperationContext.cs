/*
 * Adapts an application context to the drawing and coordinate-conversion calls that the network
 * design tools give to PipeNetwork as its MapContext. The spatial reference and units are read
 * from the focus map on every access. Drawing, screen updates and conversions between pixels and
 * map points are forwarded to the default map context. The owning tool sets the two symbols after
 * construction, and Dispose clears them.
 */
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using System.Drawing;




namespace FOG.Extension.Network.Design
{
    internal class MapCooperationContext : System.IDisposable, IMapCooperationContext, IWeakMapCooperationContext
    {
        private ApplicationContext m_appContext = null;

        public MapCooperationContext(ApplicationContext context)
        {
            m_appContext = context;
        }

        public ISymbol ManholeSymbol
        {
            get;
            set;
        }

        public ISymbol PipeSymbol
        {
            get;
            set;
        }

        public ISpatialReference MapSpatialReference
        {
            get { return m_appContext.FocusMap.SpatialReference; }
        }

        public esriUnits MapUnits
        {
            get { return m_appContext.FocusMap.MapUnits; }
        }

        public void UpdateScreen()
        {
            m_appContext.DefaultMapContext.UpdateScreen();
        }

        public void DrawGeometryInActiveView(IGeometry geometry, ISymbol symbol)
        {
            m_appContext.DefaultMapContext.DrawGeometry(geometry, symbol);
        }

        public IPoint GetMapPoint(int x, int y)
        {
            return m_appContext.DefaultMapContext.GetMapPointFromMouseCoord(x, y);
        }

        /// <summary>
        /// Returns the pixel as two separate integers taken from the System.Drawing.Point given by
        /// the map context.
        /// </summary>
        public void GetMouseCoordFromMapPoint(IPoint point, out int x, out int y)
        {
            System.Drawing.Point pixel = m_appContext.DefaultMapContext.GetMouseCoordFromMapPoint(point);
            x = pixel.X;
            y = pixel.Y;
        }

        /// <summary>
        /// Only the symbol references are dropped; the application context stays referenced and
        /// usable.
        /// </summary>
        public void Dispose()
        {
            this.ManholeSymbol = null;
            this.PipeSymbol = null;
        }
    }
}
