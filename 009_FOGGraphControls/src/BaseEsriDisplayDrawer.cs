/*
 * Implements ISimpleDrawer on an ArcGIS display. Each public call takes device points, turns them
 * into map points through the display transformation, builds an ESRI geometry and a symbol from
 * the FOG setting, and passes both to the protected virtual Draw methods, which clip to the
 * current extent and draw. Texts are measured with a one-pixel bitmap set to the display's
 * resolution. ApplyTransparency and RequestOutputClipingWithIntersection change the transparency
 * and clip extent, each returning a token whose action restores the previous value; Dispose frees
 * the measuring bitmap and graphics.
 */
#region

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;
using FOG.Interfaces.Settings;

#endregion

namespace FOG.GraphControls
{
    /// <summary>
    /// Draws the graph primitives onto an ArcGIS display: the device points of the graph areas are
    /// turned into map points by the display's transformation, each shape gets a symbol made from its
    /// setting and is clipped to the extent. Derived drawers may do something else with the shapes.
    /// </summary>
    public abstract class BaseEsriDisplayDrawer : ISimpleDrawer
    {
        /// <summary>
        /// Created once in the constructor, used for all text measuring and released in Dispose.
        /// </summary>
        private readonly Bitmap m_measureBitmap;
        private readonly Graphics m_measureGraphics;
        /// <summary>
        /// In map units; null or empty means no clipping at all.
        /// </summary>
        private IEnvelope m_clipExtent;
        /// <summary>
        /// Multiplies the alpha of every color made here; 1 leaves colors as they are.
        /// </summary>
        private float m_transparency = 1f;

        protected BaseEsriDisplayDrawer(IDisplay display, IEnvelope extent)
        {
            Display = display;
            m_clipExtent = extent;
            // Texts are measured at the display's resolution, so that sizes come in its pixels.
            float dpi = (float)display.DisplayTransformation.Resolution;
            m_measureBitmap = new Bitmap(1, 1);
            m_measureBitmap.SetResolution(dpi, dpi);
            m_measureGraphics = Graphics.FromImage(m_measureBitmap);
        }

        protected IDisplay Display { get; private set; }

        public bool ScaleSymbolsAccordingToUnits { get; set; }

        /// <summary>
        /// Device units (pixels of the display) in one point.
        /// </summary>
        public float PointsPerUnit
        {
            // At 96 dpi a point is 96 / 72 = 1.33 device units; with scaling off a point counts as
            // one unit.
            get { return ScaleSymbolsAccordingToUnits ? (float)(Display.DisplayTransformation.Resolution / 72.0) : 1f; }
        }

        public int TerrainLevelEpsolon
        {
            get { return 1; }
        }

        public int ConvertFromPointsToUnits(float valueInPoints)
        {
            // For example, 9 points at 96 dpi give 12 units.
            return (int)Math.Round(valueInPoints * PointsPerUnit);
        }

        #region Shapes on the display

        protected virtual void DrawPolyline(IPolyline polyline, ILineSymbol lineSymbol)
        {
            // Clip changes the geometry in place; if nothing is left inside the extent, the
            // geometry is empty and is not drawn.
            ClipIfRequired(polyline);
            if (polyline.IsEmpty)
                return;
            Display.SetSymbol((ISymbol)lineSymbol);
            Display.DrawPolyline(polyline);
        }

        protected virtual void DrawPolygon(IPolygon polygon, IFillSymbol fillSymbol)
        {
            ClipIfRequired(polygon);
            if (polygon.IsEmpty)
                return;
            Display.SetSymbol((ISymbol)fillSymbol);
            Display.DrawPolygon(polygon);
        }

        protected virtual void DrawText(IPoint location, ITextSymbol textSymbol, string text)
        {
            // Texts and points are tested only by their anchor: one anchored outside the extent is
            // dropped whole, and one anchored inside is drawn even where it runs past the extent.
            if (!FitsClippingExtent(location))
                return;
            Display.SetSymbol((ISymbol)textSymbol);
            Display.DrawText(location, text);
        }

        protected virtual void DrawPoint(IPoint point, IMarkerSymbol markerSymbol)
        {
            if (!FitsClippingExtent(point))
                return;
            Display.SetSymbol((ISymbol)markerSymbol);
            Display.DrawPoint(point);
        }

        /// <summary>
        /// Cuts the geometry to the extent the drawing is limited to.
        /// </summary>
        protected void ClipIfRequired(IGeometry geometry)
        {
            if (m_clipExtent != null && !m_clipExtent.IsEmpty)
                ((ITopologicalOperator)geometry).Clip(m_clipExtent);
        }

        protected bool FitsClippingExtent(IPoint point)
        {
            // The bounds are inclusive, so a point on the border is drawn.
            return m_clipExtent == null || m_clipExtent.IsEmpty ||
                   (point.X >= m_clipExtent.XMin && point.X <= m_clipExtent.XMax &&
                    point.Y >= m_clipExtent.YMin && point.Y <= m_clipExtent.YMax);
        }

        #endregion

        #region ISimpleDrawer

        public void DrawLine(Point start, Point end, IFOGLineSetting setting)
        {
            // A missing setting or a width of 0 draws nothing.
            if (!IsVisible(setting))
                return;
            DrawPolyline(CreatePolyline(start, end), CreateLineSymbol(setting));
        }

        public void DrawPolygon(Point[] points, IFOGAreaSetting setting)
        {
            // Fewer than three points make no area, so nothing is drawn.
            if (points == null || points.Length < 3 || setting == null)
                return;
            DrawPolygon(CreatePolygon(points), CreateFillSymbol(setting.BackColor.Color, setting.Border));
        }

        public void DrawPolygon(Point[] points, IFOGGradientAreaSetting setting)
        {
            if (points == null || points.Length < 3 || setting == null)
                return;
            DrawPolygon(CreatePolygon(points), CreateGradientSymbol(setting));
        }

        public void DrawRectangle(Rectangle rectangle, IFOGColorSetting setting)
        {
            if (setting == null)
                return;
            // A null border gives the fill a null outline.
            DrawPolygon(CreatePolygon(Corners(rectangle)), CreateFillSymbol(setting.Color, null));
        }

        public void DrawRectangle(Rectangle rectangle, IFOGAreaSetting setting)
        {
            if (setting == null)
                return;
            // The fill comes first so the border is drawn over it.
            DrawRectangle(rectangle, setting.BackColor);
            DrawRectangle(rectangle, setting.Border);
        }

        public void DrawRectangle(Rectangle rectangle, IFOGGradientAreaSetting setting)
        {
            // Only this overload skips rectangles with no width or height.
            if (setting == null || rectangle.Width <= 0 || rectangle.Height <= 0)
                return;
            DrawPolygon(CreatePolygon(Corners(rectangle)), CreateGradientSymbol(setting));
        }

        public void DrawRectangle(Rectangle rectangle, IFOGLineSetting setting)
        {
            if (!IsVisible(setting))
                return;
            Point[] corners = Corners(rectangle);
            // The outline is closed by repeating the first corner, five points in all.
            DrawPolyline(CreatePolyline(corners[0], corners[1], corners[2], corners[3], corners[0]), CreateLineSymbol(setting));
        }

        public void DrawPoint(Point location, int symbolSize, IFOGLineSetting setting)
        {
            if (!IsVisible(setting))
                return;
            // A cross of two lines; symbolSize 7 gives half 3 and arms reaching 3 units each way.
            int half = symbolSize / 2;
            DrawLine(new Point(location.X - half, location.Y), new Point(location.X + half, location.Y), setting);
            DrawLine(new Point(location.X, location.Y - half), new Point(location.X, location.Y + half), setting);
        }

        public void DrawPoint(Point location, int symbolSize, IFOGAreaSetting setting)
        {
            int half = symbolSize / 2;
            // A square symbolSize wide whose upper left corner is half a size up and to the left
            // of the location.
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
            DrawPolygon(CreatePolygon(CirclePoints(location, radius)), CreateFillSymbol(setting.BackColor.Color, setting.Border));
        }

        public void DrawCircle(Point location, int radius, IFOGLineSetting setting)
        {
            if (!IsVisible(setting))
                return;
            Point[] points = CirclePoints(location, radius);
            // The 36 points are closed by repeating the first, giving 37 points in the polyline.
            Point[] closed = new Point[points.Length + 1];
            points.CopyTo(closed, 0);
            closed[points.Length] = points[0];
            DrawPolyline(CreatePolyline(closed), CreateLineSymbol(setting));
        }

        public void DrawString(Point location, string text, IFOGTextSetting setting)
        {
            // Only the DrawString overloads take the rotation from the setting; the other
            // overloads fix the angle.
            DrawText(location, text, setting, setting.RotateAngle.Value, StringAlignment.Near, StringAlignment.Near, null);
        }

        public void DrawString(ITextBinding location, string text, IFOGTextSetting setting)
        {
            DrawText(location.Location, text, setting, setting.RotateAngle.Value, location.HorizontalAlignment,
                location.VerticalAlignment, null);
        }

        public void DrawVerticalString(Point location, string text, IFOGTextSetting setting)
        {
            // An angle of -90 turns the text a quarter counterclockwise on the device, so it reads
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

        /// <summary>
        /// The text is placed by its upper left corner, aligned and turned about the location as the
        /// graphics drawer does (angle in degrees clockwise on the device).
        /// </summary>
        private void DrawText(Point location, string text, IFOGTextSetting setting, float angle,
            StringAlignment horizontal, StringAlignment vertical, IFOGColorSetting background)
        {
            if (string.IsNullOrEmpty(text) || setting == null)
                return;
            Font font = setting.Font.Font;
            SizeF size = m_measureGraphics.MeasureString(text, font);
            // These are the offsets of the text's upper left corner from the location, by
            // alignment: Center moves it back by half the size, Far by all of it. A text 40 wide
            // centred at x 100 starts at 80.
            float x = horizontal == StringAlignment.Center ? -size.Width / 2 : horizontal == StringAlignment.Far ? -size.Width : 0;
            float y = vertical == StringAlignment.Center ? -size.Height / 2 : vertical == StringAlignment.Far ? -size.Height : 0;
            // The four corners are turned about the location, so box[0] is the turned upper left
            // corner where the text symbol is anchored.
            Point[] box =
            {
                Turn(location, x, y, angle), Turn(location, x + size.Width, y, angle),
                Turn(location, x + size.Width, y + size.Height, angle), Turn(location, x, y + size.Height, angle)
            };
            // The background is drawn before the text so the text stays on top.
            if (background != null)
                DrawPolygon(CreatePolygon(box), CreateFillSymbol(background.Color, null));

            // Left and top alignment match the anchor at box[0].
            ITextSymbol textSymbol = GraphicalUtils.CreateTextSymbol(font, CreateColor(setting.Color.Color),
                esriTextHorizontalAlignment.esriTHALeft, esriTextVerticalAlignment.esriTVATop);
            textSymbol.Size = font.SizeInPoints;
            // The map's angles run counterclockwise.
            textSymbol.Angle = -angle;
            DrawText(ToMapPoint(box[0]), textSymbol, text);
        }

        private static Point Turn(Point origin, float x, float y, float angle)
        {
            // Rotates (x, y) about the origin on the device, where y grows downward, so a positive
            // angle turns clockwise. At 90 degrees, x 10 and y 0 land 10 units below the origin.
            double radians = angle * Math.PI / 180;
            double cos = Math.Cos(radians), sin = Math.Sin(radians);
            return new Point((int)Math.Round(origin.X + x * cos - y * sin), (int)Math.Round(origin.Y + x * sin + y * cos));
        }

        public void DrawImage(Image image, Point point)
        {
            // Drawn at the image's own size.
            if (image != null)
                DrawImage(image, new Rectangle(point, image.Size));
        }

        /// <summary>
        /// The image is drawn by a picture element over the rectangle.
        /// </summary>
        public void DrawImage(Image image, Rectangle rectangle)
        {
            if (image == null)
                return;
            // The picture element imports from a file, so the image is saved to a uniquely named
            // temporary bitmap, which the finally block deletes.
            string file = Path.Combine(Path.GetTempPath(), "FOGDrawerImage" + Guid.NewGuid().ToString("N") + ".bmp");
            image.Save(file, ImageFormat.Bmp);
            try
            {
                IPictureElement picture = new BmpPictureElementClass();
                picture.ImportPictureFromFile(file);
                IEnvelope envelope = new EnvelopeClass();
                IPoint upperLeft = ToMapPoint(rectangle.Location);
                IPoint lowerRight = ToMapPoint(new Point(rectangle.Right, rectangle.Bottom));
                // Device y grows downward and map y upward, so the lower right point gives YMin
                // and the upper left point gives YMax.
                envelope.PutCoords(upperLeft.X, lowerRight.Y, lowerRight.X, upperLeft.Y);
                ((IElement)picture).Geometry = envelope;
                ((IElement)picture).Draw(Display, null);
            }
            finally
            {
                File.Delete(file);
            }
        }

        public Size GetStringSize(string text, IFOGTextSetting setting)
        {
            return GetStringSize(text, setting.Font.Font);
        }

        public Size GetStringSize(string text, Font font)
        {
            // A null text measures as empty, and fractional sizes round up, so a width of 20.3
            // gives 21.
            return Size.Ceiling(m_measureGraphics.MeasureString(text ?? string.Empty, font));
        }

        /// <summary>
        /// The extent the drawing is limited to, in device units.
        /// </summary>
        public RectangleF GetVisibleBoundsRectangle()
        {
            // Empty when no clip extent is set.
            if (m_clipExtent == null || m_clipExtent.IsEmpty)
                return RectangleF.Empty;
            int left, top, right, bottom;
            // The corners of the map extent are turned back into device units.
            Display.DisplayTransformation.FromMapPoint(m_clipExtent.UpperLeft, out left, out top);
            Display.DisplayTransformation.FromMapPoint(m_clipExtent.LowerRight, out right, out bottom);
            return RectangleF.FromLTRB(left, top, right, bottom);
        }

        public IOperationToken ApplyTransparency(float transparencyCoefficient)
        {
            float previous = m_transparency;
            // Clamped to 0..1, so 1.5 acts as 1; the token's action puts the previous value back.
            m_transparency = Math.Max(0f, Math.Min(1f, transparencyCoefficient));
            return new SimpleGraphicsDrawer.OperationToken(() => m_transparency = previous);
        }

        public IOperationToken RequestOutputClipingWithIntersection(RectangleF clipRectangle)
        {
            IEnvelope previous = m_clipExtent;
            // Left and top are truncated and right and bottom are rounded up, so the envelope
            // covers the whole rectangle: 10.6 to 50.2 becomes 10 to 51.
            IPoint upperLeft = ToMapPoint(new Point((int)clipRectangle.Left, (int)clipRectangle.Top));
            IPoint lowerRight = ToMapPoint(new Point((int)Math.Ceiling(clipRectangle.Right), (int)Math.Ceiling(clipRectangle.Bottom)));
            IEnvelope clip = new EnvelopeClass();
            clip.PutCoords(upperLeft.X, lowerRight.Y, lowerRight.X, upperLeft.Y);
            // Intersecting with the current extent means nested requests can only shrink the drawn
            // area.
            if (previous != null && !previous.IsEmpty)
                clip.Intersect(previous);
            m_clipExtent = clip;
            return new SimpleGraphicsDrawer.OperationToken(() => m_clipExtent = previous);
        }

        /// <summary>
        /// Shapes are drawn one by one; there is no buffer to reuse.
        /// </summary>
        public void DrawViaBuffer(DrawMethod doDrawing, IFogBitmap bufferBitmap, bool bufferBitmapIsObsolete,
            Rectangle rectangle)
        {
            // The buffer arguments are ignored, and the drawing runs straight on this drawer.
            doDrawing(this);
        }

        public virtual void Dispose()
        {
            m_measureGraphics.Dispose();
            m_measureBitmap.Dispose();
        }

        #endregion

        #region Geometries and symbols

        private IPoint ToMapPoint(Point point)
        {
            return Display.DisplayTransformation.ToMapPoint(point.X, point.Y);
        }

        private IPolyline CreatePolyline(params Point[] points)
        {
            IPolyline polyline = new PolylineClass();
            AddPoints((IPointCollection)polyline, points);
            return polyline;
        }

        private IPolygon CreatePolygon(Point[] points)
        {
            IPolygon polygon = new PolygonClass();
            AddPoints((IPointCollection)polygon, points);
            // Close adds the segment back to the first point.
            polygon.Close();
            return polygon;
        }

        private void AddPoints(IPointCollection collection, Point[] points)
        {
            // Passing Type.Missing for the before and after arguments appends each point at the
            // end of the collection.
            object missing = Type.Missing;
            foreach (Point point in points)
                collection.AddPoint(ToMapPoint(point), ref missing, ref missing);
        }

        private static Point[] Corners(Rectangle rectangle)
        {
            return new[]
            {
                new Point(rectangle.Left, rectangle.Top), new Point(rectangle.Right, rectangle.Top),
                new Point(rectangle.Right, rectangle.Bottom), new Point(rectangle.Left, rectangle.Bottom)
            };
        }

        private static Point[] CirclePoints(Point center, int radius)
        {
            // One vertex every 10 degrees; with y growing downward, the points run clockwise on
            // the device.
            const int count = 36;
            var points = new Point[count];
            for (int i = 0; i < count; i++)
            {
                double angle = 2 * Math.PI * i / count;
                points[i] = new Point((int)Math.Round(center.X + radius * Math.Cos(angle)), (int)Math.Round(center.Y + radius * Math.Sin(angle)));
            }
            return points;
        }

        private static bool IsVisible(IFOGLineSetting setting)
        {
            return setting != null && setting.Width > 0;
        }

        private IColor CreateColor(Color color)
        {
            IColor esriColor = GraphicalUtils.CreateColor(GraphicalUtils.GetRGBColor(color));
            // Alpha 255 with a coefficient of 0.5 gives 127.5, which Math.Round takes to 128.
            esriColor.Transparency = (byte)Math.Round(color.A * m_transparency);
            return esriColor;
        }

        /// <summary>
        /// Widths are given in device units and the symbols take points.
        /// </summary>
        private ILineSymbol CreateLineSymbol(IFOGLineSetting setting)
        {
            // Math.Max keeps at least one unit; at 96 dpi, 2 units become 2 * 72 / 96 = 1.5
            // points.
            double width = Math.Max(1, setting.Width) * 72.0 / Display.DisplayTransformation.Resolution;
            esriSimpleLineStyle style = ToLineStyle(setting.DashStyle);
            if (setting.AddArrowToEnd)
            {
                // A line with an arrow needs a cartographic symbol, built from a template of the
                // same dash style.
                return GraphicalUtils.CreateCartographicLineSymbol(GraphicalUtils.CreateLineTemplateForSimpleStyle(style), width,
                    CreateColor(setting.Color), true);
            }
            return (ILineSymbol)GraphicalUtils.CreateSimpleLineSymbol(style, width, CreateColor(setting.Color));
        }

        private static esriSimpleLineStyle ToLineStyle(DashStyle dashStyle)
        {
            switch (dashStyle)
            {
                case DashStyle.Dash:
                    return esriSimpleLineStyle.esriSLSDash;
                case DashStyle.Dot:
                    return esriSimpleLineStyle.esriSLSDot;
                case DashStyle.DashDot:
                    return esriSimpleLineStyle.esriSLSDashDot;
                case DashStyle.DashDotDot:
                    return esriSimpleLineStyle.esriSLSDashDotDot;
                // Solid, and any dash style not listed above, fall back to a solid line.
                default:
                    return esriSimpleLineStyle.esriSLSSolid;
            }
        }

        /// <summary>
        /// A fill without a visible border gets a null outline.
        /// </summary>
        private IFillSymbol CreateFillSymbol(Color color, IFOGLineSetting border)
        {
            ISymbol outline = IsVisible(border)
                ? (ISymbol)CreateLineSymbol(border)
                : GraphicalUtils.CreateSimpleLineSymbol(esriSimpleLineStyle.esriSLSNull, 0, 0);
            return (IFillSymbol)GraphicalUtils.CreateSimpleFillSymbol(esriSimpleFillStyle.esriSFSSolid, CreateColor(color), outline);
        }

        private IFillSymbol CreateGradientSymbol(IFOGGradientAreaSetting setting)
        {
            const int intervals = 10;
            // The gradient runs from FromColor to ToColor in 10 color intervals.
            return GraphicalUtils.CreateGradientFillSymbol(CreateColor(setting.FromColor.Color), CreateColor(setting.ToColor.Color), intervals);
        }

        #endregion
    }
}
