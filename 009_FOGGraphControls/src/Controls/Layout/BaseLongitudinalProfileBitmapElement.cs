namespace FOG.GraphControls.Controls.Layout
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.esriSystem;
    using ESRI.ArcGIS.Geometry;

    using FOG.GraphControls.Controls.Layout.BaseInherited;

    /// <summary>
    /// Provides base functionality for longitudinal profile
    /// drawing elements that are bitmap-based.
    /// </summary>
    public abstract class BaseLongitudinalProfileBitmapElement : BaseLongitudinalProfileElement
    {
        #region Public Static members

        /// <summary>
        /// Retrieves device-specific information about a specified device.
        /// </summary>
        /// <param name="hDC">Specifies the DC returned by the BeginPaint through the WM_PAINT or returned by one of
        /// the GetDC functions.
        /// </param>
        /// <param name="nIndex">Specifies the item to return.</param>
        /// <returns>If the function succeeds, the return value specifies the value of the desired item.</returns>
        [SuppressMessage("Microsoft.Portability", "CA1901:PInvokeDeclarationsShouldBePortable", MessageId = "return", Justification = "Standard NOT portal.")]
        [DllImport("gdi32", EntryPoint = "GetDeviceCaps", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern int GetDeviceCaps(int hDC, int nIndex);

        /// <summary>
        /// Logical pixels in the X direction.
        /// </summary>
        public const int LOGPIXELSX = 88;

        /// <summary>
        /// Logical pixels in the Y direction.
        /// </summary>
        public const int LOGPIXELSY = 90;
        #endregion

        #region Private consts

        /// <summary>
        /// Length or height of a devicerectangle if it have be considered as 'not big' for drawing.
        /// </summary>
        private const int NOT_BIG_DEVICE_RECTANGLE_SIZE = 500;

        /// <summary>
        /// Important constant presented devicerectangle squre if it have to be as too big for drawing
        /// or to considered to be split to smaller pieces.
        /// </summary>
        private const int HUGE_DEVICE_RECTANGLE_SIZE = 3000;

        /// <summary>
        /// Indent to draw image sizes with real map and backdrops.
        /// </summary>
        public const double IMAGE_BOUNDARY_IN_POINTS = 42;

        /// <summary>
        /// Path to temp file.
        /// </summary>
        private const string BITMAP_FILE_PATH = "FOGBitmapTmp.bmp";
        #endregion

        #region private Non-static and readonly members

        /// <summary>
        /// Internal element which displays the bitmap.
        /// </summary>
        protected readonly IPictureElement m_internalElement;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseLongitudinalProfileBitmapElement"/> class.
        /// </summary>
        protected BaseLongitudinalProfileBitmapElement()
        {
            // The single picture element is reused for every drawn tile; each tile replaces its
            // geometry and picture.
            m_internalElement = new BmpPictureElementClass();
            ((IElementProperties)m_internalElement).Name = "internal";
        }
        #endregion

        #region Protected drawing methods

        /// <summary>
        /// Draws the bitmap on the display.
        /// </summary>
        /// <param name="display">Draw target.</param>
        /// <param name="targetDeviceRectangle">The target rectangle.</param>
        /// <param name="trackCancel">Current TrackCancelObject.</param>
        protected void DrawViaPictureElement(IDisplay display, Rectangle targetDeviceRectangle, ITrackCancel trackCancel)
        {
            // set target rectangle
            Rectangle visibleTargetDeviceRectanglePart = GetVisibleTargetDeviceRectanglePart(display, targetDeviceRectangle);

            // not visible => Drawing is skipped but this is not an error
            if (visibleTargetDeviceRectanglePart.IsEmpty)
            {
                // A fully clipped element is not an error; nothing is drawn.
                return;
            }

            // draw without any shift.
            DrawToDevicePart(display, targetDeviceRectangle, visibleTargetDeviceRectanglePart, 0, 0, trackCancel);
        }

        /// <summary>
        /// Draws to custom <paramref name="graphics"/> object. The bitmap is scaled to
        /// <paramref name="fontScaledTargetDeviceRectangle"/> rectangle.
        /// </summary>
        /// <param name="graphics"><see cref="Graphics"/> device to draw to.</param>
        /// <param name="fontScaledTargetDeviceRectangle">The target device rectangle ignoring clip bounds
        /// but scaled to fonts and symbols, i.e. local display scale * local font scale.</param>
        /// <param name="scaleSymbols">[in] scale symbols
        /// the effect is that when a non-dotdensity renderer is used, the symbolsize will
        /// be scaled like the outputimagewidth/pagelayoutprintmap/texts. Default value is true.
        /// </param>
        protected abstract void DrawToCustomRectangle(Graphics graphics, Rectangle fontScaledTargetDeviceRectangle, bool scaleSymbols);

        /// <summary>
        /// Gets visible part of the target rectangle, ignoring any expansions implemented
        /// on it and fits it to the displaying graphic output as resource.
        /// </summary>
        /// <param name="display">Target display to draw to.</param>
        /// <param name="targetDeviceRectangle">Target device rectangle to draw to.</param>
        /// <returns>Visible part of the rectangle.</returns>
        private static Rectangle GetVisibleTargetDeviceRectanglePart(IDisplay display, Rectangle targetDeviceRectangle)
        {
            // get possible drawing area
            Rectangle visibleTargetDeviceRectanglePart;
            // The display handle is wrapped only to read its clip bounds; the graphics object is
            // disposed right after.
            using (Graphics graphics = Graphics.FromHdc(new IntPtr(display.hDC)))
            {
                // The float clip bounds are truncated to whole device pixels.
                Rectangle doubleVisibleClipBounds = Rectangle.FromLTRB(
                    (int)graphics.VisibleClipBounds.Left,
                    (int)graphics.VisibleClipBounds.Top,
                    (int)graphics.VisibleClipBounds.Right,
                    (int)graphics.VisibleClipBounds.Bottom);

                // If the two rectangles do not overlap, Intersect returns an empty rectangle.
                visibleTargetDeviceRectanglePart = Rectangle.Intersect(targetDeviceRectangle, doubleVisibleClipBounds);
            }

            // draws only the visible part
            return visibleTargetDeviceRectanglePart;
        }

        /// <summary>
        /// Draw to devicerectangle recursively.
        /// </summary>
        /// <param name="display">Target display to draw to.</param>
        /// <param name="targetDeviceRectangle">Target rectangle to draw to.</param>
        /// <param name="visibleTargetDeviceRectanglePart">The visible target device rectangle part.</param>
        /// <param name="shiftRight">Shift right of the displayed part.</param>
        /// <param name="shiftUp">Shift up of the displayed part.</param>
        /// <param name="trackCancel">Current TrackCancelObject.</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "graphics", Justification = "It is reusable as is.")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "bitmap", Justification = "It is reusable as is.")]
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", MessageId = "graphics", Justification = "It is really not done multiple times.")]
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", MessageId = "bitmap", Justification = "It is really not done multiple times.")]
        private void DrawToDevicePart(IDisplay display, Rectangle targetDeviceRectangle, Rectangle visibleTargetDeviceRectanglePart, double shiftRight, double shiftUp, ITrackCancel trackCancel)
        {
            // This is the resolution of the display transformation, in map units per device unit;
            // the drawing scale is that value divided by 100.
            double mapUnitsPerDeviceUnit = display.DisplayTransformation.Resolution;
            // For example, a resolution of 2.0 gives a scale of 0.02.
            var tmpScale = (float)(mapUnitsPerDeviceUnit / 100);

            // system.outofmemory exception if to much memory is allocated
            Bitmap bitmap = null;
            // The allocation is guarded twice: areas of 9,000,000 pixels or more are not tried,
            // and an allocation that throws also leaves the bitmap null.
            try
            {
                // 9000 * 1000 => not to allocate too large memory
                if ((visibleTargetDeviceRectanglePart.Width * visibleTargetDeviceRectanglePart.Height) < 9000000)
                {
                    bitmap = new Bitmap(visibleTargetDeviceRectanglePart.Width, visibleTargetDeviceRectanglePart.Height);
                }
            }
            catch
            {
                // A null bitmap means the area is split in two, or skipped if it is already small.
                bitmap = null;
            }

            // if bitmap is null, we known that we need to divide our rectangle.
            if (bitmap == null)
            {
                // draw via more elements
                if ((visibleTargetDeviceRectanglePart.Width < NOT_BIG_DEVICE_RECTANGLE_SIZE) && (visibleTargetDeviceRectanglePart.Height < NOT_BIG_DEVICE_RECTANGLE_SIZE))
                {
                    // A part under 500 pixels on both sides that still cannot be allocated is
                    // dropped without drawing, which also ends the recursion.
                    return;
                }

                // The longer side is halved, so each recursive call works on a smaller area.
                if (visibleTargetDeviceRectanglePart.Width > visibleTargetDeviceRectanglePart.Height)
                {
                    // split horizontal line
                    int midX = visibleTargetDeviceRectanglePart.Width / 2;
                    // The first part reaches 15 scaled units past the middle and the second starts
                    // 15 units before it, so the two parts overlap. For example, with a width of
                    // 1000 and a scale of 1, the first part is 515 wide and the second starts at
                    // 485 with a width of 515.
                    int realMidX = (int)(((int)(midX / tmpScale) + 15) * tmpScale);
                    int restX = (int)(((int)(midX / tmpScale) - 15) * tmpScale);
                    int newInternalX = visibleTargetDeviceRectanglePart.X + restX;
                    int restWidth = visibleTargetDeviceRectanglePart.Width - restX;

                    // draw left half //draw right half
                    DrawToDevicePart(display, targetDeviceRectangle, new Rectangle(visibleTargetDeviceRectanglePart.X, visibleTargetDeviceRectanglePart.Y, realMidX, visibleTargetDeviceRectanglePart.Height), shiftRight, shiftUp, trackCancel);
                    // The second part is offset by the image boundary converted to map units, so
                    // that its envelope is shifted against the first part.
                    DrawToDevicePart(display, targetDeviceRectangle, new Rectangle(newInternalX, visibleTargetDeviceRectanglePart.Y, restWidth, visibleTargetDeviceRectanglePart.Height), shiftRight + (IMAGE_BOUNDARY_IN_POINTS / mapUnitsPerDeviceUnit), shiftUp, trackCancel);
                }
                else
                {
                    // split vertical line
                    int midY = visibleTargetDeviceRectanglePart.Height / 2;
                    // As in the horizontal case, the two parts overlap by 30 scaled units around
                    // the middle.
                    int realMidY = (int)(((int)(midY / tmpScale) + 15) * tmpScale);
                    int restY = (int)(((int)(midY / tmpScale) - 15) * tmpScale);
                    int newInternalY = visibleTargetDeviceRectanglePart.Y + restY;
                    int restHeight = visibleTargetDeviceRectanglePart.Height - restY;

                    // draw upper half //draw bottom half
                    DrawToDevicePart(display, targetDeviceRectangle, new Rectangle(visibleTargetDeviceRectanglePart.X, visibleTargetDeviceRectanglePart.Y, visibleTargetDeviceRectanglePart.Width, realMidY), shiftRight, shiftUp, trackCancel);
                    // The lower part is shifted up by the image boundary in map units, in the same
                    // way as the horizontal split.
                    DrawToDevicePart(display, targetDeviceRectangle, new Rectangle(visibleTargetDeviceRectanglePart.X, newInternalY, visibleTargetDeviceRectanglePart.Width, restHeight), shiftRight, shiftUp + (IMAGE_BOUNDARY_IN_POINTS / mapUnitsPerDeviceUnit), trackCancel);
                }
            }
            else
            {
                // calculate corresponding map points from display device points
                IPoint mapPointTopLeft = display.DisplayTransformation.ToMapPoint(visibleTargetDeviceRectanglePart.Left, visibleTargetDeviceRectanglePart.Top);
                // Device Y grows downwards, so the map Y of the top-left point is normally greater
                // than the Y of the bottom-right point.
                IPoint mapPointBottomRight = display.DisplayTransformation.ToMapPoint(visibleTargetDeviceRectanglePart.Right, visibleTargetDeviceRectanglePart.Bottom);

                // set element geometry to map portion
                IEnvelope internalTargetEnvelope = new EnvelopeClass();
                // The envelope takes the element's spatial reference, so the picture lines up with
                // the element's geometry.
                internalTargetEnvelope.SpatialReference = Geometry.SpatialReference;
                // The shifts are subtracted, so the picture element is placed against the shifted
                // parts from the split.
                internalTargetEnvelope.PutCoords(mapPointTopLeft.X - shiftRight, mapPointTopLeft.Y - shiftUp, mapPointBottomRight.X - shiftRight, mapPointBottomRight.Y - shiftUp);
                ((IElement)m_internalElement).Geometry = internalTargetEnvelope;

                // rectangle to internal image.
                var internalNumericTargetVisibleDrawingRectanglePart = Rectangle.FromLTRB(0, 0, (int)(targetDeviceRectangle.Width / tmpScale), (int)(targetDeviceRectangle.Height / tmpScale));
                // The bitmap is disposed in LoadBitmapToInternalElement, not here.
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // The drawing rectangle is divided by the same scale, so that after this
                    // transform it covers whole device pixels.
                    graphics.ScaleTransform(tmpScale, tmpScale);

                    // drawing to bitmap directly may to keep decremental count/division errors
                    internalNumericTargetVisibleDrawingRectanglePart.X = (int)((targetDeviceRectangle.X - visibleTargetDeviceRectanglePart.X) / tmpScale);
                    // The offset is zero or negative, so the full target is drawn with only the
                    // visible part landing inside the bitmap.
                    internalNumericTargetVisibleDrawingRectanglePart.Y = (int)((targetDeviceRectangle.Y - visibleTargetDeviceRectanglePart.Y) / tmpScale);
                    DrawToCustomRectangle(graphics, internalNumericTargetVisibleDrawingRectanglePart, false);
                }

                // This call also disposes the bitmap.
                LoadBitmapToInternalElement(bitmap);

                // draw internal image to the target display device
                ((IElement)m_internalElement).Draw(display, trackCancel);
            }
        }

        /// <summary>
        /// Loads the <paramref name="drawingBuffer"/> image to <see cref="m_internalElement"/> image.
        /// The SavePictureInDocument property is set to false.
        /// The <paramref name="drawingBuffer"/> image is disposed of when the procedure finishes.
        /// </summary>
        /// <param name="drawingBuffer">Image to load from.</param>
        private void LoadBitmapToInternalElement(Image drawingBuffer)
        {
            // The picture is not saved in the document, so it has to be redrawn from the data each
            // time.
            m_internalElement.SavePictureInDocument = false;
            // All elements share one fixed temporary file name, so drawing from more than one
            // place at a time can overwrite it.
            string tmpFile = Path.Combine(Path.GetTempPath(), BITMAP_FILE_PATH);
            // The image is written to a file because the picture element imports only from a file.
            drawingBuffer.Save(tmpFile, ImageFormat.Bmp);
            drawingBuffer.Dispose();
            m_internalElement.ImportPictureFromFile(tmpFile);
            // The file is deleted only after the import has read it; if the import throws, the
            // file is left behind.
            File.Delete(tmpFile);
        }

        /// <summary>
        /// Dummy class to convert <see cref="Image"/> into Picture's IPictureDisp needed to fill internaldisplayimage.
        /// </summary>
        protected sealed class ConvertImage : AxHost
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ConvertImage"/> class.
            /// </summary>
            private ConvertImage()
                : base(null)
            {
            }
        }
        #endregion
    }
}
