/*
 * Wraps one geodatabase table or feature class described by a structure element definition, and
 * exposes its metadata, row counts, geometry information and typed access to row values. The
 * constructor builds the definition through the initializer, initializes it from the definition
 * provider, asks the initializer to locate the table, and builds the field collection, which fixes
 * the shape field index. Row reads and writes map internal field names to table indexes through
 * the field collection, and pass through the shared value formatter so doubles are rounded the
 * same way in both directions. Destroy releases the table and clears the references.
 */
using System;
using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.Structure.Core
{
    public abstract class FogDataLayerSet : IFogDataLayerSet
    {
        protected readonly IDatabaseStructureElementDefinition m_elementDescription;

        protected FogDataLayerSet(IFogDbSetDefinitionProvider elementDefinitionProvider, IFogDbContext dbContext, IFogDataLayerInitializer initializer)
        {
            if (elementDefinitionProvider == null)
                throw new ArgumentNullException("elementDefinitionProvider");
            
            if (dbContext == null)
                throw new ArgumentNullException("dbContext");
            
            if (initializer == null)
                throw new ArgumentNullException("initializer");
            
            DbContext = dbContext;
            m_elementDescription = elementDefinitionProvider.ElementDefinition;

            // The initializer's definition is cast to FogPublicDbSetDefinition, so an initializer
            // returning another IFogPublicDbSetDefinition type throws InvalidCastException here.
            Definition = (FogPublicDbSetDefinition)(initializer.CreateDataLayerDefinition());

            Definition.Initialize(elementDefinitionProvider);
            // With no field list in the element definition the constructor stops early, leaving
            // ESRITable and AbstractFields null and the shape field index at -1.
            if (m_elementDescription.Fields == null)
                return;
          

            ESRITable = initializer.LocateTable(Definition, dbContext);
            AbstractFields = CreateFieldsCollection();

            var shapeFieldName = AbstractFields.ShapeFieldName;
            // For a table without a shape field the index stays -1, which EsriGeometryDefinition
            // reads as no geometry.
            if (!String.IsNullOrEmpty(shapeFieldName))
            {
                m_shapeFieldIndex = ESRITable.FindField(shapeFieldName);
            }
        }

        /// <summary>
        /// Runs inside the base constructor, before any subclass constructor body, so an override
        /// cannot rely on fields that the subclass constructor sets.
        /// </summary>
        protected virtual IDbSetFields CreateFieldsCollection()
        {
            return new FogDbSetFields(this, m_elementDescription.Fields);
        }

        protected FogPublicDbSetDefinition Definition { get; private set; }
        public IFogDbContext DbContext { get; private set; }
        protected IDbSetFields AbstractFields { get; private set; }

        IDbSetFields IFogDataLayerSet.Fields
        {
            get { return AbstractFields; }
        }
        
        public ITable ESRITable { get; protected set; }
        
        public string InternalName
        {
            get { return Definition.InternalName; }
        }

        public string DBName
        {
            get { return Definition.DBName; }
        }

        public string DisplayName
        {
            get { return Definition.DisplayName; }
        }

        public GeometryType GeometryType
        {
            get { return Definition.GeometryType; }
        }

        public IWorkspace Workspace
        {
            // Yields null when ESRITable is null or is not an IDataset.
            get { return (ESRITable as IDataset)?.Workspace; }
        }


        public int RowCount
        {
            get { return GdbUtils.GetRowCount(ESRITable); }
        }


        public bool IsFeatureClass
        {
            get { return ESRITable is IFeatureClass; }
        }

        public IFeatureClass ESRIFeatureClass
        {
            get { return ESRITable as IFeatureClass; }
        }

        /// <summary>
        /// Subclasses may expose a different feature class; by default it is the stored one.
        /// </summary>
        public virtual IFeatureClass VisibleFeatureClass
        {
            get { return ESRIFeatureClass; }
        }

        public int FeatureCount
        {
            get { return GdbUtils.GetFeatureCount(ESRIFeatureClass); }
        }


        public bool IsEmpty
        {
            get { return GdbUtils.IsEmpty(ESRITable); }
        }



        public ESRI.ArcGIS.Geometry.ISpatialReference ESRISpatialReference
        {
            get
            {
                return GdbUtils.GetSpatialReference(ESRIFeatureClass);
            }
        }


        public IGeometryDef EsriGeometryDefinition
        {
            get { return m_shapeFieldIndex < 0 ? null : ESRITable.Fields.Field[m_shapeFieldIndex].GeometryDef; }
        }

        public IFogRow CreateRow(int oid)
        {
            return new FogRow(this, oid);
        }

        public IFogRow CreateNewRow()
        {
            return new FogRow(this);
        }

        /// <summary>
        /// Fills the new row from a row buffer created from the table, so its values start from
        /// what that buffer holds.
        /// </summary>
        public IFogRow CreateNewRowInitializedWithDefaults()
        {
            IFogRow row = CreateNewRow();

            IRowBuffer rowBuffer = GdbUtils.CreateRowBuffer(ESRITable);
            row.FromRowBuffer(rowBuffer);
            return row;
        }


        public void SetRowValue(IRowBuffer rowBuffer, string internalFieldName, object value)
        {
            // An unknown internal name throws ArgumentException instead of silently writing
            // nothing.
            var dbSetField = AbstractFields[internalFieldName];
            if (dbSetField == null)
                throw new ArgumentException("Field with name " + internalFieldName + " is not a member of the class", "internalFieldName");

            // Values are formatted before storing; for example, 1.23456 written to a double field
            // with two decimal places is stored as 1.23.
            value = FogFieldValueFormatter.Default.FormatScalarValue(value, dbSetField);
            GdbUtils.SetRowValue(rowBuffer, dbSetField.ESRIIndex, value);
        }

        public object GetRowValue(IRowBuffer rowBuffer, string internalFieldName) 
        {
            // The read uses FindESRIIndex, while formatting uses the indexer; if the indexer gives
            // null, the formatter returns the raw value unchanged.
            object res = GdbUtils.GetRowValue(rowBuffer, AbstractFields.FindESRIIndex(internalFieldName));
            var dbSetField = AbstractFields[internalFieldName];

            return FogFieldValueFormatter.Default.FormatScalarValue(res, dbSetField);
        }

        /// <summary>
        /// Value types come back as Nullable, so a database null can be represented as no value.
        /// </summary>
        public T? GetNullableRowValue<T>(IRowBuffer rowBuffer, string internalFieldName) where T : struct 
        {
            return GetRowValue(rowBuffer, internalFieldName).ToNullableType<T>();
        }

        /// <summary>
        /// default(T), which is null for these reference types, is passed as the fallback for
        /// ToType.
        /// </summary>
        public T GetRowValue<T>(IRowBuffer rowBuffer, string internalFieldName) where T : class
        {
            return GetRowValue(rowBuffer, internalFieldName).ToType<T>(default(T));
        }

        public virtual bool IsFeatureLayer
        {
            get { return false; }
        }

        public virtual ESRI.ArcGIS.Carto.IFeatureLayer ESRIFeatureLayer
        {
            get { return null; }
        }

        /// <summary>
        /// -1 means no shape field; the value is set only in the constructor.
        /// </summary>
        private readonly int m_shapeFieldIndex = -1;


        /// <summary>
        /// After this call, members that read ESRITable, AbstractFields or DbContext see null, and
        /// those that dereference them throw NullReferenceException.
        /// </summary>
        public virtual void Destroy()
        {
            CommonUtils.ReleaseComObject(ESRITable);
            ESRITable = null;
            AbstractFields = null;
            DbContext = null;
        }
    }
}
