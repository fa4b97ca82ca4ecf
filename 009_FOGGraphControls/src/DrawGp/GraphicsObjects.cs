/*
 * Draws grid lines at axis marks and point symbols through an ISimpleDrawer. Both DrawSetLine
 * overloads reduce their mark arrays to plain device positions and pass each one to a single
 * private routine. That routine decides from the axis type which coordinate the mark is and clips
 * only along that axis.
 */
using System.Drawing;
using FOG.GraphControls;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace DrawGp
{
    /// <summary>
    /// Рисование линий сетки и символов.
    /// </summary>
    public static class GraphicsObjects
    {
        /// <summary>
        /// Рисует линии сетки по отметкам оси от from до to (по другой оси).
        /// </summary>
        public static void DrawSetLine(ISimpleDrawer drawer, Rectangle area, int from, int to,
            IAxisMarkArray marks, TypeAxis typeAxis, IFOGLineSetting setting)
        {
            if (marks == null)
                return;
            // A null array returns early; an empty one draws nothing.
            for (int i = 0; i < marks.Count; i++)
                DrawMarkLine(drawer, area, from, to, marks.Get(i), typeAxis, setting);
        }

        /// <summary>
        /// Рисует линии сетки по подписанным отметкам оси.
        /// </summary>
        public static void DrawSetLine(ISimpleDrawer drawer, Rectangle area, int from, int to,
            ISignedAxisMarkArray marks, TypeAxis typeAxis, IFOGLineSetting setting)
        {
            if (marks == null)
                return;
            for (int i = 0; i < marks.Count; i++)
                DrawMarkLine(drawer, area, from, to, marks.Get(i).Mark, typeAxis, setting);
        }

        private static void DrawMarkLine(ISimpleDrawer drawer, Rectangle area, int from, int to, int mark,
            TypeAxis typeAxis, IFOGLineSetting setting)
        {
            // On a horizontal axis the mark is an x, so the grid line is vertical and runs from y
            // = from to y = to. On any other axis the mark is a y and the line is horizontal.
            if (typeAxis == TypeAxis.Horizontal)
            {
                // Only the mark is checked against the area. The span from..to is drawn as given,
                // and a mark on the boundary itself is still drawn.
                if (mark < area.Left || mark > area.Right)
                    return;
                drawer.DrawLine(new Point(mark, from), new Point(mark, to), setting);
            }
            else
            {
                if (mark < area.Top || mark > area.Bottom)
                    return;
                drawer.DrawLine(new Point(from, mark), new Point(to, mark), setting);
            }
        }

        /// <summary>
        /// Рисует символ точки с центром в заданной точке.
        /// </summary>
        public static void DrawSymbol(ISimpleDrawer drawer, Point center, IFOGSymbolSetting setting)
        {
            if (setting == null)
                return;
            int radius = setting.RadiusSymbol.Value;
            // Only Circle has its own shape. Every other symbol falls back to a point whose size
            // is the diameter, radius * 2, so both shapes cover the same extent.
            switch (setting.Symbol)
            {
                case TypeSymbol.Circle:
                    drawer.DrawCircle(center, radius, setting.Area);
                    break;
                default:
                    drawer.DrawPoint(center, radius * 2, setting.Area);
                    break;
            }
        }
    }
}
