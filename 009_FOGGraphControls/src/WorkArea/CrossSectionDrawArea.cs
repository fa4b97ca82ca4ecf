/*
 * Draws a cross-section as polylines. Every series in TabularDataSet is walked point to point.
 * Each consecutive pair is converted through the viewport to device pixels and joined by a line in
 * the section-line style. Both ends of each segment are then marked with the section-point symbol,
 * so interior points are marked twice, once as the end of one segment and once as the start of the
 * next.
 */
using System.Drawing;
using FOG.GraphControls.CoordinatePrimitive;
using FOG.Interfaces;
using FOG.Interfaces.Settings;
using FOG.Common;

namespace FOG.GraphControls.WorkArea
{
    internal class CrossSectionDrawArea : CrossSectionArea
    {
        private ICSDrawAreaSetting m_settings;
        /// <summary>
        /// Assigning a different instance disposes the one held before, so the caller must not keep
        /// using the old settings; assigning the same instance again leaves it alive.
        /// </summary>
        public ICSDrawAreaSetting MSettings
        {
            get { return m_settings; }
            set
            {
                if (m_settings != null && m_settings != value)
                    m_settings.Dispose();
                m_settings = value;
            }
        }

        protected override void DrawDirect(ISimpleDrawer simpleDrawer)
        {
            if (TabularDataSet != null) {
                for (int i = 0; i < TabularDataSet.Count; i++)
                {
                    var data = TabularDataSet.Get(i);
                    // Loops over Count-1 pairs: a series of 3 points gives segments 0-1 and 1-2,
                    // and a series with 0 or 1 point draws nothing.
                    for (int j = 0; j < data.Count-1; j++)
                    {
                        var point0 = data.Get(j);
                        var point1 = data.Get(j + 1);
                        // Index 0 of each stored point is used as X and index 1 as Y.
                        var drawPoint0 = new Point2D(point0[0], point0[1]);
                        var drawPoint1 = new Point2D(point1[0], point1[1]);
                        DrawLine(simpleDrawer, drawPoint0, drawPoint1);
                    }
                }
            }
            base.DrawDirect(simpleDrawer);
        }

        private void DrawPoint(ISimpleDrawer simpleDrawer, IPoint2D point)
        {
            simpleDrawer.DrawPoint(
                new Point(ViewPort.ConvertToDeviceX(point.X), 
                          ViewPort.ConvertToDeviceY(point.Y)),
                ConstructSettings.SectionPoint.RadiusSymbol.Value, 
                ConstructSettings.SectionPoint);
        }

        private void DrawLine(ISimpleDrawer simpleDrawer,IPoint2D point1, IPoint2D point2)
        {
            DrawLine(simpleDrawer, point1, point2, ConstructSettings.SectionLine);
        }

        private void DrawLine(ISimpleDrawer simpleDrawer, IPoint2D point1, IPoint2D point2, IFOGLineSetting settings)
        {
            simpleDrawer.DrawLine(
                new Point(ViewPort.ConvertToDeviceX(point1.X), 
                          ViewPort.ConvertToDeviceY(point1.Y)),
                new Point(ViewPort.ConvertToDeviceX(point2.X), 
                          ViewPort.ConvertToDeviceY(point2.Y)), settings);
            // The point symbols are drawn after the line, so they end up over the line ends.
            DrawPoint(simpleDrawer, point1);
            DrawPoint(simpleDrawer, point2);
        }
    }
}
