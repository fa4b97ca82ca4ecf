// Stands in for the ArcObjects library ESRI.ArcGIS.Display (SymbolBase).
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
    /// <summary>
    /// What every symbol shares. Drawing goes to the display the symbol was last handed to
    /// (IDisplay.SetSymbol), which records what was drawn.
    /// </summary>
    public abstract class SymbolBase : ISymbol, IClone
    {
        internal DisplayClass TargetDisplay { get; set; }

        public esriRasterOpCode ROP2 { get; set; } = esriRasterOpCode.esriROPCopyPen;

        public void Draw(IGeometry Geometry)
        {
            TargetDisplay?.Record(this, Geometry);
        }

        /// <summary>
        /// This stub ignores hDC and displayTransform, and the boundary is only the geometry's
        /// envelope widened by BoundaryMargin, not the symbol's drawn outline as in ArcObjects.
        /// </summary>
        public void QueryBoundary(int hDC, ITransformation displayTransform, IGeometry Geometry, IPolygon boundary)
        {
            var polygon = (PolygonClass)boundary;
            polygon.SetEmpty();
            if (Geometry == null || Geometry.IsEmpty) return;
            var envelope = Geometry.Envelope;
            double margin = BoundaryMargin;
            envelope.Expand(margin, margin, false);
            polygon.SetRectangle(envelope);
        }

        protected virtual double BoundaryMargin => 0;

        public void ResetDC()
        {
        }

        public void SetupDC(int hDC, ITransformation transformation)
        {
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares Color and other object-valued properties
        /// with the source, unlike an ArcObjects clone.
        /// </summary>
        public virtual IClone Clone()
        {
            return (IClone)MemberwiseClone();
        }

        public void Assign(IClone src)
        {
            foreach (var property in GetType().GetProperties())
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    property.SetValue(this, property.GetValue(src));
        }

        public bool IsEqual(IClone other)
        {
            if (other == null || other.GetType() != GetType()) return false;
            foreach (var property in GetType().GetProperties())
            {
                if (!property.CanRead || property.GetIndexParameters().Length != 0) continue;
                object a = property.GetValue(this), b = property.GetValue(other);
                if (a is IRgbColor ca && b is IRgbColor cb) { if (ca.RGB != cb.RGB) return false; }
                else if (!Equals(a, b)) return false;
            }
            return true;
        }

        public bool IsIdentical(IClone other)
        {
            return ReferenceEquals(this, other);
        }
    }
}
