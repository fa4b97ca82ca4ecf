/*
 * Draws chart primitives onto one System.Drawing.Graphics given in the constructor, each method
 * reading its look from a setting object. Line-based methods draw nothing for a null setting or
 * for a width of zero or less, and pens and brushes are created per call and disposed at once.
 * Every color passes through Apply, which scales alpha by the shared m_transparency field.
 * ApplyTransparency and RequestOutputClipingWithIntersection change that field or the clip and
 * return a token whose Dispose restores the earlier state, so nested tokens have to be disposed in
 * reverse order. DrawViaBuffer can render into a cached bitmap and then copy that bitmap to the
 * surface.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

namespace FOG.GraphControls
{
    /// <summary>
    /// Рисует примитивы графиков на поверхности System.Drawing.Graphics.
    /// </summary>
    public sealed class SimpleGraphicsDrawer : ISimpleDrawer
    {
        private readonly Graphics m_graphics;
        /// <summary>
        /// At 1, colors keep their own alpha; lower values scale alpha down (see Apply).
        /// </summary>
        private float m_transparency = 1f;

        public SimpleGraphicsDrawer(Graphics graphics)
        {
            m_graphics = graphics;
        }

        public bool ScaleSymbolsAccordingToUnits { get; set; }

        /// <summary>
        /// Число единиц устройства в одном пункте (1/72 дюйма).
        /// </summary>
        public float PointsPerUnit
        {
            // With scaling on, one point equals DpiX/72 device units, so at 96 dpi a point is
            // about 1.33 units. With scaling off, points and units are the same.
            get { return ScaleSymbolsAccordingToUnits ? m_graphics.DpiX / 72f : 1f; }
        }

        public int TerrainLevelEpsolon
        {
            get { return 1; }
        }

        public int ConvertFromPointsToUnits(float valueInPoints)
        {
            // Rounds with Math.Round's default to-even rule. At 96 dpi, 9 points give 12 units,
            // and 10 points give 13.33, which becomes 13.
            return (int)Math.Round(valueInPoints * PointsPerUnit);
        }

        private Color Apply(Color color)
        {
            // Alpha is multiplied and truncated, so alpha 255 at transparency 0.5 becomes 127.
            // Because m_transparency is kept within 0..1, the result stays a valid alpha.
            return m_transparency >= 1f ? color : Color.FromArgb((int)(color.A * m_transparency), color);
        }

        private Pen CreatePen(IFOGLineSetting setting)
        {
            // The caller owns the pen and must dispose it; every caller here does so with using.
            // Widths below 1 are raised to 1.
            Pen pen = new Pen(Apply(setting.Color), Math.Max(1, setting.Width)) { DashStyle = setting.DashStyle };
            if (setting.AddArrowToEnd)
                pen.CustomEndCap = new AdjustableArrowCap(4, 4);
            return pen;
        }

        private static bool IsVisible(IFOGLineSetting setting)
        {
            // A null setting or a width of zero or less means the line is not drawn at all.
            return setting != null && setting.Width > 0;
        }

        public void DrawLine(Point start, Point end, IFOGLineSetting setting)
        {
            if (!IsVisible(setting))
                return;
            using (Pen pen = CreatePen(setting))
                m_graphics.DrawLine(pen, start, end);
        }

        public void DrawPolygon(Point[] points, IFOGAreaSetting setting)
        {
            if (points == null || points.Length < 3 || setting == null)
                return;
            using (Brush brush = new SolidBrush(Apply(setting.BackColor.Color)))
                m_graphics.FillPolygon(brush, points);
            if (IsVisible(setting.Border))
                using (Pen pen = CreatePen(setting.Border))
                    m_graphics.DrawPolygon(pen, points);
        }

        public void DrawPolygon(Point[] points, IFOGGradientAreaSetting setting)
        {
            if (points == null || points.Length < 3 || setting == null)
                return;
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddPolygon(points);
                // Points on one line give bounds with zero width or height, and
                // LinearGradientBrush rejects an empty rectangle, so such polygons are skipped.
                // The gradient fill has no border.
                RectangleF bounds = path.GetBounds();
                if (bounds.Width <= 0 || bounds.Height <= 0)
                    return;
                using (Brush brush = CreateGradientBrush(Rectangle.Round(bounds), setting))
                    m_graphics.FillPath(brush, path);
            }
        }

        private Brush CreateGradientBrush(Rectangle rectangle, IFOGGradientAreaSetting setting)
        {
            // Rectangle.Round can still give a zero side, for example from a bounds width of 0.4,
            // so each side is raised to at least 1. Vertical mode puts FromColor at the top edge
            // and ToColor at the bottom.
            Rectangle gradientRectangle = new Rectangle(rectangle.X, rectangle.Y, Math.Max(1, rectangle.Width),
                Math.Max(1, rectangle.Height));
            return new LinearGradientBrush(gradientRectangle, Apply(setting.FromColor.Color), Apply(setting.ToColor.Color),
                LinearGradientMode.Vertical);
        }

        public void DrawRectangle(Rectangle rectangle, IFOGColorSetting setting)
        {
            if (setting == null)
                return;
            using (Brush brush = new SolidBrush(Apply(setting.Color)))
                m_graphics.FillRectangle(brush, rectangle);
        }

        public void DrawRectangle(Rectangle rectangle, IFOGAreaSetting setting)
        {
            if (setting == null)
                return;
            // BackColor goes to the color overload as a plain fill. Border goes to the line
            // overload, which skips an invisible border.
            DrawRectangle(rectangle, setting.BackColor);
            DrawRectangle(rectangle, setting.Border);
        }

        public void DrawRectangle(Rectangle rectangle, IFOGGradientAreaSetting setting)
        {
            if (setting == null || rectangle.Width <= 0 || rectangle.Height <= 0)
                return;
            using (Brush brush = CreateGradientBrush(rectangle, setting))
                m_graphics.FillRectangle(brush, rectangle);
        }

        public void DrawRectangle(Rectangle rectangle, IFOGLineSetting setting)
        {
            if (!IsVisible(setting))
                return;
            using (Pen pen = CreatePen(setting))
                m_graphics.DrawRectangle(pen, rectangle);
        }

        public void DrawPoint(Point location, int symbolSize, IFOGLineSetting setting)
        {
            if (!IsVisible(setting))
                return;
            // Halving is integer division: symbolSize 7 gives half 3, so each arm of the cross
            // spans 6 pixels centred on location.
            int half = symbolSize / 2;
            DrawLine(new Point(location.X - half, location.Y), new Point(location.X + half, location.Y), setting);
            DrawLine(new Point(location.X, location.Y - half), new Point(location.X, location.Y + half), setting);
        }

        public void DrawPoint(Point location, int symbolSize, IFOGAreaSetting setting)
        {
            int half = symbolSize / 2;
            // The square keeps the full symbolSize, so for odd sizes it reaches one pixel further
            // right and down than left and up. Size 7 at x 10 covers 7 to 14.
            DrawRectangle(new Rectangle(location.X - half, location.Y - half, symbolSize, symbolSize), setting);
        }

        public void DrawPoint(Point location, int symbolSize, IFOGSymbolSetting setting)
        {
            DrawGp.GraphicsObjects.DrawSymbol(this, location, setting);
        }

        public void DrawCircle(Point location, int radius, IFOGAreaSetting setting)
        {
            if (setting == null)
                return;
            // Bounding square of side 2*radius centred on location; radius 5 at (20, 20) gives
            // (15, 15, 10, 10).
            Rectangle bounds = new Rectangle(location.X - radius, location.Y - radius, radius * 2, radius * 2);
            using (Brush brush = new SolidBrush(Apply(setting.BackColor.Color)))
                m_graphics.FillEllipse(brush, bounds);
            if (IsVisible(setting.Border))
                using (Pen pen = CreatePen(setting.Border))
                    m_graphics.DrawEllipse(pen, bounds);
        }

        public void DrawCircle(Point location, int radius, IFOGLineSetting setting)
        {
            if (!IsVisible(setting))
                return;
            using (Pen pen = CreatePen(setting))
                m_graphics.DrawEllipse(pen, location.X - radius, location.Y - radius, radius * 2, radius * 2);
        }

        public void DrawString(Point location, string text, IFOGTextSetting setting)
        {
            DrawText(location, text, setting, setting.RotateAngle.Value, StringAlignment.Near, StringAlignment.Near, null);
        }

        public void DrawString(ITextBinding location, string text, IFOGTextSetting setting)
        {
            DrawText(location.Location, text, setting, setting.RotateAngle.Value, location.HorizontalAlignment,
                location.VerticalAlignment, null);
        }

        public void DrawVerticalString(Point location, string text, IFOGTextSetting setting)
        {
            // RotateTransform turns clockwise on the y-down surface, so -90 makes the text read
            // from bottom to top.
            DrawText(location, text, setting, -90f, StringAlignment.Near, StringAlignment.Near, null);
        }

        public void DrawHorizontalString(Point location, string text, IFOGTextSetting setting)
        {
            DrawText(location, text, setting, 0f, StringAlignment.Near, StringAlignment.Near, null);
        }

        public void DrawHorizontalString(ITextBinding location, string text, IFOGTextSetting setting)
        {
            DrawText(location.Location, text, setting, 0f, location.HorizontalAlignment, location.VerticalAlignment, null);
        }

        public void DrawHorizontalString(ITextBinding location, string text, IFOGTextSetting setting,
            IFOGColorSetting backgroundColorSetting)
        {
            DrawText(location.Location, text, setting, 0f, location.HorizontalAlignment, location.VerticalAlignment,
                backgroundColorSetting);
        }

        private void DrawText(Point location, string text, IFOGTextSetting setting, float angle,
            StringAlignment horizontal, StringAlignment vertical, IFOGColorSetting background)
        {
            if (string.IsNullOrEmpty(text) || setting == null)
                return;
            Font font = setting.Font.Font;
            SizeF size = m_graphics.MeasureString(text, font);
            // Offsets are taken in the text's own frame before rotation, so alignment is relative
            // to the anchor point. A 40 by 12 text with Center horizontal and Far vertical
            // alignment gets x -20 and y -12, which puts the anchor at the middle of its bottom
            // edge.
            float x = horizontal == StringAlignment.Center ? -size.Width / 2 : horizontal == StringAlignment.Far ? -size.Width : 0;
            float y = vertical == StringAlignment.Center ? -size.Height / 2 : vertical == StringAlignment.Far ? -size.Height : 0;
            // Save and Restore in finally keep the translate and rotate from staying on the shared
            // Graphics, even if drawing throws. Translating before rotating makes the text turn
            // around the anchor point.
            GraphicsState state = m_graphics.Save();
            try
            {
                m_graphics.TranslateTransform(location.X, location.Y);
                if (angle != 0f)
                    m_graphics.RotateTransform(angle);
                // The background fills exactly the measured text box and is drawn before the text.
                if (background != null)
                    using (Brush backBrush = new SolidBrush(Apply(background.Color)))
                        m_graphics.FillRectangle(backBrush, x, y, size.Width, size.Height);
                using (Brush brush = new SolidBrush(Apply(setting.Color.Color)))
                    m_graphics.DrawString(text, font, brush, x, y);
            }
            finally
            {
                m_graphics.Restore(state);
            }
        }

        public void DrawImage(Image image, Point point)
        {
            if (image != null)
                m_graphics.DrawImage(image, point);
        }

        public void DrawImage(Image image, Rectangle rectangle)
        {
            if (image != null)
                m_graphics.DrawImage(image, rectangle);
        }

        public Size GetStringSize(string text, IFOGTextSetting setting)
        {
            return GetStringSize(text, setting.Font.Font);
        }

        public Size GetStringSize(string text, Font font)
        {
            // Size.Ceiling rounds each side up, so 40.2 by 11.6 becomes 41 by 12. Null text is
            // measured as an empty string.
            return Size.Ceiling(m_graphics.MeasureString(text ?? string.Empty, font));
        }

        public RectangleF GetVisibleBoundsRectangle()
        {
            return m_graphics.VisibleClipBounds;
        }

        public IOperationToken ApplyTransparency(float transparencyCoefficient)
        {
            float previous = m_transparency;
            // The coefficient is clamped to 0..1, so 1.5 acts as 1 and -0.2 as 0. The token
            // restores the value that was in effect before this call.
            m_transparency = Math.Max(0f, Math.Min(1f, transparencyCoefficient));
            return new OperationToken(() => m_transparency = previous);
        }

        public IOperationToken RequestOutputClipingWithIntersection(RectangleF clipRectangle)
        {
            // The Clip getter returns a copy of the current region, which the token puts back and
            // then disposes. IntersectClip only narrows the clip, so nested calls narrow it
            // further.
            Region previous = m_graphics.Clip;
            m_graphics.IntersectClip(clipRectangle);
            return new OperationToken(() =>
            {
                m_graphics.Clip = previous;
                previous.Dispose();
            });
        }

        public void DrawViaBuffer(DrawMethod doDrawing, IFogBitmap bufferBitmap, bool bufferBitmapIsObsolete,
            Rectangle rectangle)
        {
            // Without a buffer, or with an empty rectangle, the content is drawn straight onto
            // this surface.
            if (bufferBitmap == null || rectangle.Width <= 0 || rectangle.Height <= 0)
            {
                doDrawing(this);
                return;
            }
            // The bitmap is rebuilt only when it is flagged obsolete, missing or a different size.
            // Otherwise doDrawing is not called, and the cached image is copied again.
            if (bufferBitmapIsObsolete || bufferBitmap.Bitmap == null ||
                !bufferBitmap.IsSameSize(rectangle.Width, rectangle.Height))
            {
                bufferBitmap.CreateTransparentBitmap(rectangle.Size);
                using (Graphics bufferGraphics = bufferBitmap.MakeGraphics())
                {
                    // The shift lets doDrawing use surface coordinates: with the rectangle at
                    // (100, 50), a point drawn at (100, 50) lands on the bitmap's (0, 0).
                    bufferGraphics.TranslateTransform(-rectangle.X, -rectangle.Y);
                    // The buffer drawer copies the symbol scaling flag but starts at full opacity,
                    // so transparency set on this drawer does not reach the cached content.
                    using (SimpleGraphicsDrawer bufferDrawer = new SimpleGraphicsDrawer(bufferGraphics)
                        { ScaleSymbolsAccordingToUnits = ScaleSymbolsAccordingToUnits })
                        doDrawing(bufferDrawer);
                }
            }
            m_graphics.DrawImage(bufferBitmap.Bitmap, rectangle.Location);
        }

        /// <summary>
        /// Empty: the Graphics came from the caller and is left for the caller to dispose.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Возвращает прежнее состояние рисования при освобождении.
        /// </summary>
        internal sealed class OperationToken : IOperationToken
        {
            /// <summary>
            /// Cleared after the first run, so later Dispose calls restore nothing a second time.
            /// </summary>
            private Action m_restore;

            public OperationToken(Action restore)
            {
                m_restore = restore;
            }

            public void Dispose()
            {
                if (m_restore == null)
                    return;
                m_restore();
                m_restore = null;
            }
        }
    }
}
