using System.Drawing;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls
{
    /// <summary>
    /// The polyline of a function (a time series) in device coordinates.
    /// </summary>
    public class DrawingFunctionPath
    {
        /// <summary>
        /// Size of the mark at each point, in points.
        /// </summary>
        private const float POINT_MARK_SIZE_IN_POINTS = 4f;

        private readonly Point[] m_points;

        public DrawingFunctionPath(Point[] points)
        {
            m_points = points ?? new Point[0];
        }

        /// <summary>
        /// Draws the segments between neighbouring points and, if asked, a mark at every point.
        /// </summary>
        public void Draw(ISimpleDrawer simpleDrawer, IFOGLineSetting lineSetting, bool drawPoints)
        {
            if (lineSetting == null)
                return;
            for (int i = 0; i < m_points.Length - 1; i++)
                simpleDrawer.DrawLine(m_points[i], m_points[i + 1], lineSetting);

            if (!drawPoints)
                return;
            int markSize = simpleDrawer.ConvertFromPointsToUnits(POINT_MARK_SIZE_IN_POINTS);
            foreach (Point point in m_points)
                simpleDrawer.DrawPoint(point, markSize, lineSetting);
        }
    }
}
