/*
 * Draws the profile parts that sit at single stations: manholes as narrow upright rectangles and
 * crossing pipes as circles. Manhole width is a fixed size in points that the drawer turns into
 * device units. The frame and the fill centre that width on x the same way, so a fill lines up
 * with its frame. Frames use one of three line settings that are built once when the type loads
 * and shared by every call. Frames and circles are skipped when they miss the given rectangle;
 * fills are not.
 */
using System;
using System.Drawing;
using FOG.GraphControls.Settings;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace DrawGp
{
    /// <summary>
    /// Рисование элементов продольного профиля: шахт и пересекающих труб.
    /// </summary>
    public static class Complex
    {
        /// <summary>
        /// Ширина шахты в пунктах.
        /// </summary>
        private const float MANHOLE_WIDTH_IN_POINTS = 6f;

        /// <summary>
        /// Black frame for a manhole that is neither selected nor changed.
        /// </summary>
        private static readonly FOGLineSetting m_manholeLine = CreateLine("ManholeLine", Color.Black);
        /// <summary>
        /// Cyan frame; selection takes precedence over the changed colour in both DrawManhole and
        /// DrawChangeManhole.
        /// </summary>
        private static readonly FOGLineSetting m_selectedManholeLine = CreateLine("SelectedManholeLine", Color.Cyan);
        private static readonly FOGLineSetting m_changedManholeLine = CreateLine("ChangedManholeLine", Color.Red);

        /// <summary>
        /// Builds a one-unit-wide line setting of the given colour and applies its defaults before
        /// it is shared.
        /// </summary>
        private static FOGLineSetting CreateLine(string name, Color color)
        {
            FOGLineSetting line = new FOGLineSetting(name) { DefaultColor = color, DefaultWidth = 1 };
            line.DiscardAllValuesToDefaults();
            return line;
        }

        /// <summary>
        /// Ширина шахты в единицах устройства.
        /// </summary>
        public static int GetManholeWidth(ISimpleDrawer drawer)
        {
            // At least one unit, so a coarse device whose conversion rounds to zero still gets a
            // visible manhole.
            return Math.Max(1, drawer.ConvertFromPointsToUnits(MANHOLE_WIDTH_IN_POINTS));
        }

        /// <summary>
        /// Рисует шахту прямоугольником от верха до дна.
        /// </summary>
        public static void DrawManhole(ISimpleDrawer drawer, Rectangle area, bool isSelected, int x, int topY,
            int bottomY, IManholeSetting setting)
        {
            DrawManholeFrame(drawer, area, x, topY, bottomY, isSelected ? m_selectedManholeLine : m_manholeLine);
        }

        /// <summary>
        /// Рисует измененные отметки шахты.
        /// </summary>
        public static void DrawChangeManhole(ISimpleDrawer drawer, Rectangle area, bool isSelected, int x, int topY,
            int bottomY, IManholeSetting setting)
        {
            DrawManholeFrame(drawer, area, x, topY, bottomY, isSelected ? m_selectedManholeLine : m_changedManholeLine);
        }

        private static void DrawManholeFrame(ISimpleDrawer drawer, Rectangle area, int x, int topY, int bottomY,
            IFOGLineSetting line)
        {
            int width = GetManholeWidth(drawer);
            // The left half is width / 2 and the right half takes the remainder, so odd widths
            // keep their full size. For example, width 7 at x = 100 gives left 97 and right 104.
            // Min and Max accept topY and bottomY in either order.
            Rectangle manhole = Rectangle.FromLTRB(x - width / 2, Math.Min(topY, bottomY), x + width - width / 2,
                Math.Max(topY, bottomY));
            if (!manhole.IntersectsWith(area))
                return;
            drawer.DrawRectangle(manhole, line);
        }

        /// <summary>
        /// Заливает шахту от верха до дна.
        /// </summary>
        public static void FillManhole(ISimpleDrawer drawer, int x, int topY, int bottomY, IFOGAreaSetting setting)
        {
            if (setting == null)
                return;
            int width = GetManholeWidth(drawer);
            drawer.DrawRectangle(Rectangle.FromLTRB(x - width / 2, Math.Min(topY, bottomY), x + width - width / 2,
                Math.Max(topY, bottomY)), setting);
        }

        /// <summary>
        /// Рисует сечение пересекающей трубы кругом с центром (x, y) и диаметром height.
        /// </summary>
        public static void DrawCrossingPipe(ISimpleDrawer drawer, Rectangle devicePort, int x, int y, int height,
            IFOGAreaSetting setting)
        {
            // Abs accepts a negative height, and the minimum of 1 keeps a height of 0 or 1 from
            // giving an empty circle.
            int radius = Math.Max(1, Math.Abs(height) / 2);
            // The test uses the circle's bounding square against the device port.
            if (!devicePort.IntersectsWith(new Rectangle(x - radius, y - radius, radius * 2, radius * 2)))
                return;
            drawer.DrawCircle(new Point(x, y), radius, setting);
        }
    }
}
