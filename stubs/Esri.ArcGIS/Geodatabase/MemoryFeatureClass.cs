// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (MemoryFeatureClass).
using System;
using System.Linq;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>A table whose rows carry a shape.</summary>
    public class MemoryFeatureClass : MemoryTable, IFeatureClass, IGeoDataset, IFeatureClassLoad, IFeatureClassManage, ISpatialIndex, IGeoDatasetSchemaEdit
    {
        private IEnvelope m_extent;

        public MemoryFeatureClass(MemoryWorkspace workspace, string name, IFields fields, string shapeFieldName, esriFeatureType featureType)
            : base(workspace, name, fields)
        {
            FeatureType = featureType == 0 ? esriFeatureType.esriFTSimple : featureType;
            int shape = string.IsNullOrEmpty(shapeFieldName) ? -1 : FindField(shapeFieldName);
            if (shape < 0)
                for (int i = 0; i < Fields.FieldCount && shape < 0; i++)
                    if (Fields.get_Field(i).Type == esriFieldType.esriFieldTypeGeometry) shape = i;
            if (shape < 0) throw new ArgumentException("A feature class needs a geometry field.");
            ShapeIndex = shape;
        }

        internal int ShapeIndex { get; }

        internal IGeometryDef GeometryDef => Fields.get_Field(ShapeIndex).GeometryDef ?? new GeometryDefClass();

        internal override MemoryRow NewRowObject(int oid, object[] values) => new MemoryFeature(this, oid, values);

        internal override bool MatchesSpatially(object[] values, ISpatialFilter filter)
        {
            var shape = values[ShapeIndex] as IGeometry;
            if (shape == null || shape.IsEmpty) return false;
            var query = filter.Geometry;
            if (query.IsEmpty) return false;
            var relational = (IRelationalOperator)query;
            switch (filter.SpatialRel)
            {
                case esriSpatialRelEnum.esriSpatialRelEnvelopeIntersects:
                case esriSpatialRelEnum.esriSpatialRelIndexIntersects:
                    return !((IRelationalOperator)query.Envelope).Disjoint(shape.Envelope);
                case esriSpatialRelEnum.esriSpatialRelTouches: return relational.Touches(shape);
                case esriSpatialRelEnum.esriSpatialRelOverlaps: return relational.Overlaps(shape);
                case esriSpatialRelEnum.esriSpatialRelCrosses: return relational.Crosses(shape);
                // The relation reads from the query geometry: "query geometry within the feature",
                // "query geometry contains the feature".
                case esriSpatialRelEnum.esriSpatialRelWithin: return relational.Within(shape);
                case esriSpatialRelEnum.esriSpatialRelContains: return relational.Contains(shape);
                case esriSpatialRelEnum.esriSpatialRelRelation: return relational.Relation(shape, filter.SpatialRelDescription);
                // Geometries intersect within the XY tolerance of the feature class's spatial reference.
                default: return NtsBridge.ToNts(query).IsWithinDistance(NtsBridge.ToNts(shape), (SpatialReference as ISpatialReferenceTolerance)?.XYTolerance ?? 0);
            }
        }

        public override string Category => "Feature Class";
        public override esriDatasetType Type => esriDatasetType.esriDTFeatureClass;

        public esriGeometryType ShapeType => GeometryDef.GeometryType;
        public string ShapeFieldName => Fields.get_Field(ShapeIndex).Name;
        public esriFeatureType FeatureType { get; }
        /// <summary>
        /// Both are always null in this stub, unlike a geodatabase feature class in ArcObjects,
        /// which reports its shape area and length fields for polygons and lines.
        /// </summary>
        public IField AreaField => null;
        public IField LengthField => null;
        /// <summary>
        /// Always null in this stub; ArcObjects returns the feature dataset holding the class, or
        /// null when the class stands alone.
        /// </summary>
        public IFeatureDataset FeatureDataset => null;
        public int FeatureClassID => ObjectClassID;

        public IFeature CreateFeature() => (IFeature)CreateRow();
        public IFeatureBuffer CreateFeatureBuffer() => (IFeatureBuffer)CreateRowBuffer();
        public IFeature GetFeature(int ID) => (IFeature)GetRow(ID);
        public IFeatureCursor GetFeatures(object fids, bool Recycling) => (IFeatureCursor)GetRows(fids, Recycling);
        IFeatureCursor IFeatureClass.Search(IQueryFilter filter, bool Recycling) => (IFeatureCursor)Search(filter, Recycling);
        IFeatureCursor IFeatureClass.Update(IQueryFilter filter, bool Recycling) => (IFeatureCursor)Update(filter, Recycling);
        IFeatureCursor IFeatureClass.Insert(bool useBuffering) => (IFeatureCursor)Insert(useBuffering);
        public int FeatureCount(IQueryFilter QueryFilter) => RowCount(QueryFilter);

        #region IGeoDataset

        public IEnvelope Extent
        {
            get
            {
                if (m_extent != null) return (IEnvelope)((IClone)m_extent).Clone();
                var extent = new EnvelopeClass { SpatialReference = SpatialReference };
                foreach (var values in Rows.Values)
                    if (values[ShapeIndex] is IGeometry g && !g.IsEmpty) extent.Union(g.Envelope);
                return extent;
            }
        }

        public ISpatialReference SpatialReference => GeometryDef.SpatialReference;

        public void UpdateExtent()
        {
            m_extent = null;
        }

        public bool CanAlterSpatialReference => true;

        public void AlterSpatialReference(ISpatialReference spatialReference)
        {
            var def = Fields.get_Field(ShapeIndex).GeometryDef as IGeometryDefEdit;
            if (def != null) def.SpatialReference = spatialReference;
            MemoryWorkspace.SaveSchema();
        }

        #endregion

        public bool LoadOnlyMode { get; set; }
        /// <summary>
        /// Invalidate does nothing and AllowIndexing is only stored, since this stub keeps no
        /// spatial index; in ArcObjects these control the spatial index.
        /// </summary>
        public bool AllowIndexing { get; set; } = true;

        public void Invalidate()
        {
        }
    }
}
