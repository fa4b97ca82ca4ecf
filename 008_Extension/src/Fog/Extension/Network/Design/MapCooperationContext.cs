/*
 * Adapts the application's focus map and default map context to the drawing and coordinate calls
 * that the pipe-network sketch needs. It also carries the manhole and pipe symbols used for
 * drawing. Every member forwards to m_appContext when it is called, so the spatial reference and
 * units come from the focus map current at that moment.
 */
using System;
using System.Drawing;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using FOG.Common;

namespace Fog.Extension.Network.Design
{
    internal class MapCooperationContext : IDisposable, IMapCooperationContext, IWeakMapCooperationContext
    {
        private ApplicationContext m_appContext;

        public MapCooperationContext(ApplicationContext context)
        {
            m_appContext = context;
        }

        public ISymbol ManholeSymbol { get; set; }
        public ISymbol PipeSymbol { get; set; }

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
        /// The screen position comes back as a System.Drawing.Point and is split into the two out
        /// values.
        /// </summary>
        public void GetMouseCoordFromMapPoint(IPoint point, out int x, out int y)
        {
            Point p = m_appContext.DefaultMapContext.GetMouseCoordFromMapPoint(point);
            x = p.X;
            y = p.Y;
        }

        /// <summary>
        /// Releases only the two symbol references and leaves the wrapped application context
        /// untouched. The forwarding members keep working afterwards.
        /// </summary>
        public void Dispose()
        {
            ManholeSymbol = null;
            PipeSymbol = null;
        }
    }
}
