// Stands in for the ArcObjects library ESRI.ArcGIS.Display (DisplayClass).
using System;
using System.Collections.Generic;
using System.Drawing;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    /// <summary>
    /// A display: keeps its transformation and records each shape drawn with its symbol, in order,
    /// for a window to paint. It draws into a device context: the one a drawing is started with (an
    /// export's), or its window's, a picture of the transformation's device size.
    /// </summary>
    public class DisplayClass : IScreenDisplay
    {
        private readonly List<KeyValuePair<ISymbol, IGeometry>> m_drawn = new List<KeyValuePair<ISymbol, IGeometry>>();
        private ISymbol m_symbol;
        private Bitmap m_window;
        private Graphics m_windowGraphics;
        private IntPtr m_windowDC;
        private long m_drawingDC;

        public IDisplayTransformation DisplayTransformation { get; set; } = new DisplayTransformationClass();
        /// <summary>The device context of the drawing going on, else the window's.</summary>
        public long hDC => m_drawingDC != 0 ? m_drawingDC : WindowDC();
        public int hWnd { get; set; }
        public IEnvelope ClipEnvelope { get; set; }

        /// <summary>What was drawn since the last StartDrawing.</summary>
        public IList<KeyValuePair<ISymbol, IGeometry>> Drawn => m_drawn.AsReadOnly();

        /// <summary>Raised when the display asks its window to repaint.</summary>
        public event EventHandler Invalidated;

        public void StartDrawing(long hDC, short cacheID)
        {
            m_drawingDC = hDC;
            m_drawn.Clear();
            if (hDC != 0 && hDC == m_windowDC.ToInt64())
                using (Graphics window = Graphics.FromHdc(m_windowDC)) window.Clear(Color.Transparent);
        }

        public void FinishDrawing()
        {
            m_drawingDC = 0;
            if (m_windowDC == IntPtr.Zero) return;
            m_windowGraphics.ReleaseHdc(m_windowDC);
            m_windowDC = IntPtr.Zero;
        }

        /// <summary>
        /// The window's device context, held until the drawing finishes; the window is made anew when
        /// the device size changed.
        /// </summary>
        private long WindowDC()
        {
            if (m_windowDC != IntPtr.Zero) return m_windowDC.ToInt64();
            var transformation = (DisplayTransformationClass)DisplayTransformation;
            int width = Math.Max(1, transformation.DeviceWidth), height = Math.Max(1, transformation.DeviceHeight);
            if (m_window == null || m_window.Width != width || m_window.Height != height)
            {
                m_windowGraphics?.Dispose();
                m_window?.Dispose();
                m_window = new Bitmap(width, height);
                m_windowGraphics = Graphics.FromImage(m_window);
            }
            m_windowDC = m_windowGraphics.GetHdc();
            return m_windowDC.ToInt64();
        }

        public void SetSymbol(ISymbol sym)
        {
            m_symbol = sym;
            if (sym is SymbolBase symbol) symbol.TargetDisplay = this;
        }

        internal void Record(ISymbol symbol, IGeometry geometry)
        {
            if (geometry == null || geometry.IsEmpty) return;
            var copy = geometry is ESRI.ArcGIS.esriSystem.IClone clone ? (IGeometry)clone.Clone() : geometry;
            m_drawn.Add(new KeyValuePair<ISymbol, IGeometry>(symbol, copy));
        }

        public void DrawPoint(IGeometry Point) => Record(m_symbol, Point);
        public void DrawMultipoint(IGeometry multipoint) => Record(m_symbol, multipoint);
        public void DrawPolyline(IGeometry polyline) => Record(m_symbol, polyline);
        public void DrawPolygon(IGeometry polygon) => Record(m_symbol, polygon);
        public void DrawRectangle(IEnvelope rectangle) => Record(m_symbol, rectangle);
        public void DrawText(IGeometry shape, string Text) => Record(m_symbol, shape);

        public void Invalidate(IEnvelope rect, bool erase, short cacheIndex)
        {
            Invalidated?.Invoke(this, EventArgs.Empty);
        }

        public void UpdateWindow()
        {
            Invalidated?.Invoke(this, EventArgs.Empty);
        }
    }
}
