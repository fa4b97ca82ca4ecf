/*
 * Holds a closed polygon in device points together with its bounding box, tests it against a
 * visible rectangle and draws it filled, bordered or with a vertical gradient. Each public Draw
 * calls IntersectsRectangleF first and draws nothing when it returns false; drawing exceptions are
 * caught and ignored. The intersection test checks the bounding box, then the vertices, then the
 * edges, and finally uses a ray-crossing parity count to catch a rectangle lying wholly inside the
 * polygon.
 */
#region

using System;
using FOG.Common;
using FOG.Interfaces.Settings;
using System.Drawing;
using System.Drawing.Drawing2D;

#endregion

namespace FOG.GraphControls
{
    public class DrawingPolygon
    {
        private readonly Point[] m_points;
        private readonly RectangleF m_extent;

        /// <summary>
        /// Scans all points once for the bounding box stored in m_extent. IntersectsRectangleF
        /// returns false for an empty array before it uses the box.
        /// </summary>
        public DrawingPolygon(Point[] points)
        {
            m_points = points;

            float maxX = float.MinValue;
            float maxY = float.MinValue;
            float minX = float.MaxValue;
            float minY = float.MaxValue;
            foreach (Point point in m_points)
            {
                if (point.X > maxX)
                {
                    maxX = point.X;
                }
                if (point.X < minX)
                {
                    minX = point.X;
                }
                if (point.Y > maxY)
                {
                    maxY = point.Y;
                }
                if (point.Y < minY)
                {
                    minY = point.Y;
                }
            }
            m_extent.Y      = minY;
            m_extent.X      = minX;
            m_extent.Width  = maxX - minX;
            m_extent.Height = maxY - minY;
        }

        public void ClipByRectangleF(RectangleF rectangle)
        {
        }

        /// <summary>
        /// Returns false at once when there are no points or the bounding boxes are disjoint, and
        /// true as soon as a vertex lies in the rectangle or an edge crosses it.
        /// </summary>
        public bool IntersectsRectangleF(RectangleF rectangle)
        {
            if (m_points.Length == 0)
            {
                return false;
            }
            if (!rectangle.IntersectsWith(m_extent))
            {
                return false;
            }
            #region check if any corner within rectangle

            foreach (Point point in m_points)
            {
                if (rectangle.Contains(point.X, point.Y))
                {
                    return true;
                }
            }

            #endregion

            #region check if rays has even amount of cross points

            // With no vertex inside and no edge crossing, the rectangle is either wholly inside
            // the polygon or outside it. An odd number of edges crossed by the ray from its
            // top-left corner means inside. Example: a count of 3 gives 2 * (3 / 2) = 2, which is
            // not 3, so the count is odd.
            int count = 0;
            for (int i = 0; i < m_points.Length; i++)
            {
                DrawingLine line;
                if (i == m_points.Length - 1)
                {
                    line = new DrawingLine
                        (m_points[i], m_points[0]);
                }
                else
                {
                    line = new DrawingLine
                        (m_points[i], m_points[i + 1]);
                }
                if (line.IntersectsRectangleF(rectangle))
                {
                    return true;
                }
                if (CountIntersectionWithPositiveYRay(line, rectangle.Left, rectangle.Top))
                {
                    count++;
                }
            }
            if (2 * (count / 2) != count)
            {
                return true;
            }

            #endregion

            return false;
        }

        /// <summary>
        /// Outlines the polygon using the line setting's color, width and dash style.
        /// </summary>
        private void Draw(Graphics graphics, IFOGLineSetting setting)
        {
            try
            {
                using (Pen pen = new Pen(setting.Color, (float) setting.Width))
                {
                    pen.DashStyle = setting.DashStyle;
                    graphics.DrawPolygon(pen, m_points);
                }
            }
            catch
            {
            }
        }

        private void Draw(Graphics graphics, IFOGColorSetting setting)
        {
            try
            {
                using (SolidBrush brush = new SolidBrush(setting.Color))
                {
                    graphics.FillPolygon(brush, m_points);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills with BackColor, then adds the border only when its width is positive.
        /// </summary>
        public void Draw(Graphics graphics, RectangleF visibleBounds, IFOGAreaSetting setting)
        {
            try
            {
                if (IntersectsRectangleF(visibleBounds))
                {
                    ClipByRectangleF(visibleBounds);
                    Draw(graphics, setting.BackColor);
                    if (setting.Border.Width > 0)
                    {
                        Draw(graphics, setting.Border);
                    }
                }
            }
            catch
            {
                
            }
        }

        public void Draw(Graphics graphics, RectangleF visibleBounds, IFOGGradientAreaSetting setting)
        {
            try
            {
                if (IntersectsRectangleF(visibleBounds))
                {
                    ClipByRectangleF(visibleBounds);
                    // Bounding box of the points. The gradient runs from YMin to YMax at XMin, so
                    // the color changes only with Y, from FromColor to ToColor.
                    int XMin = Int16.MaxValue;
                    int YMin = Int16.MaxValue;
                    int XMax = Int16.MinValue;
                    int YMax = Int16.MinValue;
                    for (int i = 0; i < m_points.Length; i++)
                    {
                        if (m_points[i].X < XMin)
                        {
                            XMin = m_points[i].X;
                        }
                        if (m_points[i].Y < YMin)
                        {
                            YMin = m_points[i].Y;
                        }
                        if (m_points[i].X > XMax)
                        {
                            XMax = m_points[i].X;
                        }
                        if (m_points[i].Y > YMax)
                        {
                            YMax = m_points[i].Y;
                        }
                    }
                    Point gradientFromPoint = new Point(XMin, YMin);
                    Point gradientToPoint = new Point(XMin, YMax);
                    using (LinearGradientBrush brush = new LinearGradientBrush(gradientFromPoint, gradientToPoint, setting.FromColor.Color, setting.ToColor.Color))
                    {
                        graphics.FillPolygon(brush, m_points);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Tests whether the edge crosses the ray from (xValue, yValue) toward increasing Y.
        /// Horizontal edges never count. The X test is half-open, so where the polygon passes
        /// across the ray's X at a vertex, only one of that vertex's two edges counts. A crossing
        /// counts when the edge's Y at xValue is at least yValue.
        /// </summary>
        private static bool CountIntersectionWithPositiveYRay
            (DrawingLine edge, double xValue, double yValue)
        {
            if (edge.Start.Y == edge.End.Y)
            {
                return false;
            }
            if ((xValue > edge.Start.X && xValue <= edge.End.X) ||
                (xValue <= edge.Start.X && xValue > edge.End.X))
            {
                if (edge.GetY(xValue) < yValue)
                {
                    return false;
                }
                return true;
            }
            return false;
        }
    }
}
