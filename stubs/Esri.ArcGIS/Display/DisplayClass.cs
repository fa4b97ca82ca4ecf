// Stands in for the ArcObjects library ESRI.ArcGIS.Display (DisplayClass).
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    /// <summary>
    /// A display: keeps its transformation and records each shape drawn with its symbol, in order,
    /// for a window to paint.
    /// </summary>
    public class DisplayClass : IScreenDisplay
    {
        private readonly List<KeyValuePair<ISymbol, IGeometry>> m_drawn = new List<KeyValuePair<ISymbol, IGeometry>>();
        private ISymbol m_symbol;

        public IDisplayTransformation DisplayTransformation { get; set; } = new DisplayTransformationClass();
        public int hDC { get; private set; }
        public int hWnd { get; set; }
        public IEnvelope ClipEnvelope { get; set; }

        /// <summary>What was drawn since the last StartDrawing.</summary>
        public IList<KeyValuePair<ISymbol, IGeometry>> Drawn => m_drawn.AsReadOnly();

        /// <summary>Raised when the display asks its window to repaint.</summary>
        public event EventHandler Invalidated;

        public void StartDrawing(int hDC, short cacheID)
        {
            this.hDC = hDC;
            m_drawn.Clear();
        }

        public void FinishDrawing()
        {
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
