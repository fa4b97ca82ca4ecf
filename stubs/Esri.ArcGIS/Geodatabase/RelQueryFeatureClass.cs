// Stands in for the ArcObjects library ESRI.ArcGIS.Geodatabase (RelQueryTable: the joined table of a layer).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
    /// <summary>
    /// A feature class joined one to one with the origin table of a relationship, as a layer with a
    /// join shows it: the fields of both, qualified by the names of their classes, and each feature
    /// with the values of the origin row whose primary key holds the feature's foreign key (none:
    /// empty values, or no feature for an inner join). The rows are read when searched; the join
    /// can't be edited.
    /// </summary>
    public class RelQueryFeatureClass : IFeatureClass, ITable, IRelQueryTable, IDataset, IGeoDataset
    {
        private readonly IFeatureClass m_source;
        private readonly ITable m_origin;
        private readonly bool m_inner;
        private readonly FieldsClass m_fields = new FieldsClass();

        public RelQueryFeatureClass(IFeatureClass source, IRelationshipClass relationship, esriJoinType joinType)
        {
            m_source = source;
            m_origin = (ITable)relationship.OriginClass;
            m_inner = joinType == esriJoinType.esriLeftInnerJoin;
            RelationshipClass = relationship;
            AddFields(source.Fields, ((IDataset)source).Name);
            AddFields(m_origin.Fields, ((IDataset)m_origin).Name);
        }

        private void AddFields(IFields fields, string className)
        {
            for (int i = 0; i < fields.FieldCount; i++)
            {
                var field = (FieldClass)((IClone)fields.get_Field(i)).Clone();
                field.Name = className + "." + field.Name;
                m_fields.AddField(field);
            }
        }

        public ITable SourceTable => (ITable)m_source;
        public ITable DestinationTable => m_origin;
        public IRelationshipClass RelationshipClass { get; }

        public IFields Fields => m_fields;
        public IIndexes Indexes => m_source.Indexes;
        public bool HasOID => true;
        public string OIDFieldName => m_fields.get_Field(m_source.FindField(m_source.OIDFieldName)).Name;
        public UID CLSID => m_source.CLSID;
        public UID EXTCLSID => null;
        public int FindField(string Name) => m_fields.FindField(Name);
        public int ObjectClassID => -1;
        public string AliasName => Name;
        public IEnumRelationshipClass get_RelationshipClasses(esriRelRole role) => new EnumRelationshipClassClass();
        public IndexedProperty<esriRelRole, IEnumRelationshipClass> RelationshipClasses => new IndexedProperty<esriRelRole, IEnumRelationshipClass>(get_RelationshipClasses);

        public esriGeometryType ShapeType => m_source.ShapeType;
        public string ShapeFieldName => m_fields.get_Field(m_source.FindField(m_source.ShapeFieldName)).Name;
        public esriFeatureType FeatureType => m_source.FeatureType;
        public IField AreaField => null;
        public IField LengthField => null;
        public IFeatureDataset FeatureDataset => null;
        public int FeatureClassID => -1;

        /// <summary>The features the filter finds in the source feature class, joined.</summary>
        public IFeatureCursor Search(IQueryFilter filter, bool Recycling) => new Cursor(m_fields, Join(filter));
        ICursor ITable.Search(IQueryFilter QueryFilter, bool Recycling) => new Cursor(m_fields, Join(QueryFilter));
        public int FeatureCount(IQueryFilter QueryFilter) => Join(QueryFilter).Count;
        public int RowCount(IQueryFilter QueryFilter) => Join(QueryFilter).Count;
        /// <summary>
        /// An OID with no joined feature gives null here, whether the row is missing or an inner
        /// join dropped it, while the library's GetFeature throws a COMException for an ID it can't
        /// find.
        /// </summary>
        public IFeature GetFeature(int ID) => Join(new QueryFilterClass { WhereClause = m_source.OIDFieldName + " = " + ID }).FirstOrDefault();
        public IRow GetRow(int OID) => GetFeature(OID);

        private List<IFeature> Join(IQueryFilter filter)
        {
            var relationship = RelationshipClass;
            int originKey = m_origin.FindField(relationship.OriginPrimaryKey);
            int sourceKey = m_source.FindField(relationship.OriginForeignKey);
            var originRows = new Dictionary<string, object[]>();
            ICursor originCursor = m_origin.Search(null, false);
            for (IRow row = originCursor.NextRow(); row != null; row = originCursor.NextRow())
            {
                string key = Key(row.get_Value(originKey));
                if (key != null && !originRows.ContainsKey(key))
                {
                    originRows[key] = Enumerable.Range(0, m_origin.Fields.FieldCount).Select(row.get_Value).ToArray();
                }
            }

            var joined = new List<IFeature>();
            IFeatureCursor cursor = m_source.Search(filter, false);
            for (IFeature feature = cursor.NextFeature(); feature != null; feature = cursor.NextFeature())
            {
                object[] originValues;
                if (!originRows.TryGetValue(Key(feature.get_Value(sourceKey)) ?? string.Empty, out originValues))
                {
                    if (m_inner) continue;
                    originValues = Enumerable.Repeat<object>(DBNull.Value, m_origin.Fields.FieldCount).ToArray();
                }
                object[] values = Enumerable.Range(0, m_source.Fields.FieldCount).Select(feature.get_Value).Concat(originValues).ToArray();
                joined.Add(new JoinedFeature(this, feature, values));
            }
            return joined;
        }

        private static string Key(object value) =>
            value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);

        private static Exception ReadOnly() => new NotSupportedException("A joined table can't be edited.");

        public IFeature CreateFeature() => throw ReadOnly();
        public IFeatureBuffer CreateFeatureBuffer() => throw ReadOnly();
        public IFeatureCursor GetFeatures(object fids, bool Recycling) => throw new NotSupportedException();
        public IFeatureCursor Update(IQueryFilter filter, bool Recycling) => throw ReadOnly();
        public IFeatureCursor Insert(bool useBuffering) => throw ReadOnly();
        /// <summary>
        /// Selecting on the join throws here, while the library's RelQueryTable returns a selection
        /// set of the joined rows.
        /// </summary>
        public ISelectionSet Select(IQueryFilter QueryFilter, esriSelectionType selType, esriSelectionOption selOption, IWorkspace selectionContainer) => throw new NotSupportedException();
        public IRow CreateRow() => throw ReadOnly();
        public IRowBuffer CreateRowBuffer() => throw ReadOnly();
        public ICursor GetRows(object oids, bool Recycling) => throw new NotSupportedException();
        ICursor ITable.Update(IQueryFilter QueryFilter, bool Recycling) => throw ReadOnly();
        ICursor ITable.Insert(bool useBuffering) => throw ReadOnly();
        public void UpdateSearchedRows(IQueryFilter QueryFilter, IRowBuffer buffer) => throw ReadOnly();
        public void DeleteSearchedRows(IQueryFilter QueryFilter) => throw ReadOnly();
        public void AddField(IField Field) => throw ReadOnly();
        public void DeleteField(IField Field) => throw ReadOnly();
        public void AddIndex(IIndex Index) => throw ReadOnly();
        public void DeleteIndex(IIndex Index) => throw ReadOnly();

        public string BrowseName { get; set; }
        public string Category => "Feature Class";
        public IName FullName => null;
        public string Name => ((IDataset)m_source).Name;
        public IEnumDataset Subsets => new EnumDatasetClass(new List<IDataset>());
        public esriDatasetType Type => esriDatasetType.esriDTFeatureClass;
        public IWorkspace Workspace => ((IDataset)m_source).Workspace;
        public bool CanCopy() => false;
        public bool CanDelete() => false;
        public bool CanRename() => false;
        public IDataset Copy(string copyName, IWorkspace copyWorkspace) => throw new NotSupportedException();
        public void Delete() => throw ReadOnly();
        public void Rename(string Name) => throw ReadOnly();

        public IEnvelope Extent => ((IGeoDataset)m_source).Extent;
        public ISpatialReference SpatialReference => ((IGeoDataset)m_source).SpatialReference;

        /// <summary>A feature of the join: the source feature's shape and the values of both.</summary>
        private sealed class JoinedFeature : IFeature
        {
            private readonly RelQueryFeatureClass m_class;
            private readonly IFeature m_feature;
            private readonly object[] m_values;

            public JoinedFeature(RelQueryFeatureClass joinClass, IFeature feature, object[] values)
            {
                m_class = joinClass;
                m_feature = feature;
                m_values = values;
            }

            public IFields Fields => m_class.Fields;
            public object get_Value(int Index) => m_values[Index] ?? DBNull.Value;
            public void set_Value(int Index, object Value) => throw ReadOnly();
            public IndexedProperty<int, object> Value => new IndexedProperty<int, object>(get_Value, set_Value);
            public bool HasOID => true;
            public int OID => m_feature.OID;
            public ITable Table => m_class;
            public IObjectClass Class => m_class;
            public void Store() => throw ReadOnly();
            public void Delete() => throw ReadOnly();
            public IGeometry Shape { get => m_feature.Shape; set => throw ReadOnly(); }
            public IGeometry ShapeCopy => m_feature.ShapeCopy;
            public IEnvelope Extent => m_feature.Extent;
            public esriFeatureType FeatureType => m_feature.FeatureType;
        }

        private sealed class Cursor : ICursor, IFeatureCursor
        {
            private readonly List<IFeature> m_features;
            private int m_next;

            public Cursor(IFields fields, List<IFeature> features)
            {
                Fields = fields;
                m_features = features;
            }

            public IFields Fields { get; }
            public int FindField(string Name) => Fields.FindField(Name);
            public IRow NextRow() => NextFeature();
            public IFeature NextFeature() => m_next < m_features.Count ? m_features[m_next++] : null;
            public object InsertRow(IRowBuffer buffer) => throw ReadOnly();
            public void UpdateRow(IRow Row) => throw ReadOnly();
            public void DeleteRow() => throw ReadOnly();
            public object InsertFeature(IFeatureBuffer buffer) => throw ReadOnly();
            public void UpdateFeature(IFeature Object) => throw ReadOnly();
            public void DeleteFeature() => throw ReadOnly();
            public void Flush()
            {
            }
        }
    }
}
