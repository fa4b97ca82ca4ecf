// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (MemoryFeature).
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A feature of an in-memory feature class, or a buffer for one.</summary>
    public class MemoryFeature : MemoryRow, IFeature, IFeatureBuffer, IFeatureChanges
    {
        internal MemoryFeature(MemoryFeatureClass featureClass, int oid, object[] values) : base(featureClass, oid, values)
        {
            OriginalShape = values[featureClass.ShapeIndex] is IClone clone ? (IGeometry)clone.Clone() : null;
        }

        private MemoryFeatureClass FeatureClass => (MemoryFeatureClass)MemoryTable;

        public IGeometry Shape
        {
            get => Values[FeatureClass.ShapeIndex] as IGeometry;
            set => set_Value(FeatureClass.ShapeIndex, value);
        }

        public override void set_Value(int Index, object Value)
        {
            if (Index == FeatureClass.ShapeIndex && Value is IGeometry geometry && geometry.SpatialReference == null)
                geometry.SpatialReference = FeatureClass.SpatialReference;
            base.set_Value(Index, Value);
        }

        public IGeometry ShapeCopy => Shape is IClone clone ? (IGeometry)clone.Clone() : null;

        public IEnvelope Extent => Shape?.Envelope ?? new EnvelopeClass();

        public esriFeatureType FeatureType => FeatureClass.FeatureType;

        public bool ShapeChanged => get_ValueChanged(FeatureClass.ShapeIndex);

        public IGeometry OriginalShape { get; }
    }
}
