using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common.ArcGisSystem;

namespace FOG.Common
{
    /// <summary>
    /// Helpers for geodatabase work: filters, row values, buffers, counts, opening and deleting
    /// datasets, scratch workspaces.
    /// </summary>
    public static class GdbUtils
    {
        #region Filters

        private static readonly SimpleQueryFilterPool s_queryFilterPool = new SimpleQueryFilterPool();

        /// <summary>
        /// A query filter for all rows and fields lent from a shared pool; dispose it to give it
        /// back.
        /// </summary>
        public static SimpleQueryFilterPool.QueryFilterProvider GetQueryFilterProvider()
        {
            return s_queryFilterPool.GetFreeQueryFilter(string.Empty, string.Empty);
        }

        public static IQueryFilter CreateQueryFilter()
        {
            return new QueryFilterClass();
        }

        /// <summary>
        /// A query filter with sub fields ("" for all fields) and a where clause ("" for all
        /// rows).
        /// </summary>
        public static IQueryFilter CreateQueryFilter(this string subFields, string whereClause = null)
        {
            IQueryFilter filter = new QueryFilterClass();
            if (!string.IsNullOrEmpty(subFields))
            {
                filter.SubFields = subFields;
            }
            filter.WhereClause = whereClause ?? string.Empty;
            return filter;
        }

        public static ISpatialFilter CreateSpatialFilter(this string subFields, string whereClause, IGeometry geometry,
                                                         string geometryFieldName, esriSpatialRelEnum spatialRelation)
        {
            ISpatialFilter filter = new SpatialFilterClass();
            if (!string.IsNullOrEmpty(subFields))
            {
                filter.SubFields = subFields;
            }
            filter.WhereClause = whereClause ?? string.Empty;
            filter.Geometry = geometry;
            filter.GeometryField = geometryFieldName;
            filter.SpatialRel = spatialRelation;
            return filter;
        }

        /// <summary>
        /// A filter for the features of the class that intersect the geometry.
        /// </summary>
        public static ISpatialFilter CreateSpatialFilter(this IGeometry geometry, IFeatureClass featureClass)
        {
            return CreateSpatialFilter(string.Empty, string.Empty, geometry, featureClass.ShapeFieldName,
                                       esriSpatialRelEnum.esriSpatialRelIntersects);
        }

        #endregion

        #region Row values

        /// <summary>
        /// The value of the field as stored (null for no value).
        /// </summary>
        public static object GetRowValue(this IRowBuffer row, int fieldIndex)
        {
            object value = row.get_Value(fieldIndex);
            return value is DBNull ? null : value;
        }

        /// <summary>
        /// Sets the field; null is written as DBNull. The row is not stored.
        /// </summary>
        public static void SetRowValue(this IRowBuffer row, int fieldIndex, object value)
        {
            row.set_Value(fieldIndex, value ?? DBNull.Value);
        }

        /// <summary>
        /// The value of the field converted to T; no value gives T's default.
        /// </summary>
        public static T GetRowValue<T>(this IRowBuffer row, int fieldIndex)
        {
            return FogValuesConverter.ToType(row.get_Value(fieldIndex), default(T));
        }

        /// <summary>
        /// The value of the element's field (by its internal name) in the row; null for no value.
        /// </summary>
        public static object GetRowValue(IRowBuffer row, FOG.Interfaces.IFogDataLayerSet element, string internalFieldName)
        {
            object value = row.get_Value(FindRowFieldIndex(row, element, internalFieldName));
            return value is DBNull ? null : value;
        }

        /// <summary>
        /// Sets the element's field (by its internal name) in the row; null is written as DBNull.
        /// </summary>
        public static void SetRowValue(IRowBuffer row, FOG.Interfaces.IFogDataLayerSet element, string internalFieldName, object value)
        {
            SetRowValue(row, FindRowFieldIndex(row, element, internalFieldName), value);
        }

        private static int FindRowFieldIndex(IRowBuffer row, FOG.Interfaces.IFogDataLayerSet element, string internalFieldName)
        {
            string fieldName = element.Fields.FindESRIName(internalFieldName);
            int index = string.IsNullOrEmpty(fieldName) ? -1 : row.Fields.FindField(fieldName);
            if (index < 0)
            {
                throw new ArgumentException(string.Format("Field {0} is not in the row of {1}", internalFieldName, element.InternalName), nameof(internalFieldName));
            }
            return index;
        }

        public static IFeatureBuffer CreateFeatureBuffer(IFeatureClass featureClass)
        {
            return featureClass.CreateFeatureBuffer();
        }

        public static IRowBuffer CreateRowBuffer(ITable table)
        {
            return table.CreateRowBuffer();
        }

        #endregion

        #region Counts and clearing

        public static int GetFeatureCount(this IFeatureClass featureClass, IQueryFilter queryFilter = null)
        {
            return featureClass.FeatureCount(queryFilter);
        }

        public static int GetRowCount(ITable table, IQueryFilter queryFilter = null)
        {
            return table.RowCount(queryFilter);
        }

        /// <summary>
        /// Deletes the rows the filter finds, all rows without filter.
        /// </summary>
        public static void ClearTable(this ITable table, IQueryFilter queryFilter = null)
        {
            table.DeleteSearchedRows(queryFilter);
        }

        #endregion

        #region Datasets and workspaces

        public static string GetFeatureClassName(this IFeatureClass featureClass)
        {
            return ((IDataset)featureClass).Name;
        }

        /// <summary>
        /// Name of the dataset of a table or feature class.
        /// </summary>
        public static string DatasetName(this IClass table)
        {
            return ((IDataset)table).Name;
        }

        public static ISpatialReference GetSpatialReference(this IFeatureClass featureClass)
        {
            return ((IGeoDataset)featureClass).SpatialReference;
        }

        public static IWorkspace GetWorkspaceByFeatureClass(IFeatureClass featureClass)
        {
            return ((IDataset)featureClass).Workspace;
        }

        public static IWorkspace GetWorkspaceByTable(ITable table)
        {
            return ((IDataset)table).Workspace;
        }

        public static IFeatureClass OpenFeatureClassFromWorkspace(IWorkspace workspace, string featureClassName)
        {
            // A class the workspace doesn't hold gives null, as the callers test for.
            if (workspace is IWorkspace2 names && !names.get_NameExists(esriDatasetType.esriDTFeatureClass, featureClassName))
                return null;
            return ((IFeatureWorkspace)workspace).OpenFeatureClass(featureClassName);
        }

        public static ITable OpenTableFromWorkspace(IWorkspace workspace, string tableName)
        {
            // A table (or feature class, which opens as a table too) the workspace doesn't hold
            // gives null, as the callers test for.
            if (workspace is IWorkspace2 && !DatasetExists(workspace, tableName))
                return null;
            return ((IFeatureWorkspace)workspace).OpenTable(tableName);
        }

        public static void DeleteFeatureClass(this IFeatureClass featureClass)
        {
            ((IDataset)featureClass).Delete();
        }

        public static void DeleteTable(ITable table)
        {
            ((IDataset)table).Delete();
        }

        /// <summary>
        /// Opens the folder of raster files; with <paramref name="createIfMissing"/> a missing
        /// folder is created first.
        /// </summary>
        public static IRasterWorkspace OpenRasterWorkspace(string directoryPath, bool createIfMissing)
        {
            if (createIfMissing)
            {
                FileSystemContext.Default.CreateDirectoryIfNecessary(directoryPath);
            }
            IWorkspaceFactory factory = new RasterWorkspaceFactoryClass();
            return (IRasterWorkspace)factory.OpenFromFile(directoryPath, 0);
        }

        /// <summary>
        /// The session's default scratch workspace.
        /// </summary>
        public static IWorkspace DefaultScratchWorkspace
        {
            get { return WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().DefaultScratchWorkspace; }
        }

        /// <summary>
        /// A new, empty scratch workspace on each read.
        /// </summary>
        public static IWorkspace GetNewScratchWorkspace
        {
            get { return WorkspaceFactoryContext.Default.GetOrCreateScratchWorkspaceFactory().CreateNewScratchWorkspace(); }
        }

        #endregion

        #region Fields, classes and tables

        /// <summary>
        /// A new field description: name, alias, type, length, default value and whether it takes
        /// no value.
        /// </summary>
        public static IField CreateField(string name, string aliasName, esriFieldType fieldType = esriFieldType.esriFieldTypeDouble,
                                         int length = 0, object defaultValue = null, bool isNullable = true)
        {
            IField field = new FieldClass();
            var fieldEdit = (IFieldEdit)field;
            fieldEdit.Name_2 = name;
            fieldEdit.AliasName_2 = string.IsNullOrEmpty(aliasName) ? name : aliasName;
            fieldEdit.Type_2 = fieldType;
            if (fieldType == esriFieldType.esriFieldTypeString && length > 0)
            {
                fieldEdit.Length_2 = length;
            }
            fieldEdit.IsNullable_2 = isNullable;
            if (defaultValue != null)
            {
                fieldEdit.DefaultValue_2 = defaultValue;
            }
            return field;
        }

        /// <summary>
        /// Adds a new field to the table and returns its index.
        /// </summary>
        public static int CreateAndAddField(this IClass table, string name, string aliasName, esriFieldType fieldType, int length,
                                            object defaultValue = null, bool isNullable = true)
        {
            table.AddField(CreateField(name, aliasName, fieldType, length, defaultValue, isNullable));
            return table.FindField(name);
        }

        /// <summary>
        /// Creates a simple feature class with an object id, a shape of the type in the spatial
        /// reference, and the further fields given.
        /// </summary>
        public static IFeatureClass CreateFeatureClass(this IWorkspace workspace, string name, esriGeometryType geometryType,
                                                       ISpatialReference spatialReference, IFields additionalFields = null)
        {
            IFields fields = new FieldsClass();
            var fieldsEdit = (IFieldsEdit)fields;
            fieldsEdit.AddField(CreateField("OBJECTID", "OBJECTID", esriFieldType.esriFieldTypeOID, 4, null, false));

            IGeometryDef geometryDef = new GeometryDefClass();
            var geometryDefEdit = (IGeometryDefEdit)geometryDef;
            geometryDefEdit.GeometryType_2 = geometryType;
            geometryDefEdit.SpatialReference_2 = spatialReference;
            IField shapeField = CreateField("SHAPE", "SHAPE", esriFieldType.esriFieldTypeGeometry, 0);
            ((IFieldEdit)shapeField).GeometryDef_2 = geometryDef;
            fieldsEdit.AddField(shapeField);

            if (additionalFields != null)
            {
                for (int i = 0; i < additionalFields.FieldCount; i++)
                {
                    IField field = additionalFields.get_Field(i);
                    if (field.Type != esriFieldType.esriFieldTypeOID && field.Type != esriFieldType.esriFieldTypeGeometry)
                    {
                        fieldsEdit.AddField(field);
                    }
                }
            }
            return ((IFeatureWorkspace)workspace).CreateFeatureClass(name, fields, null, null,
                                                                     esriFeatureType.esriFTSimple, "SHAPE", string.Empty);
        }

        public static IFeatureClass CreateFeatureClass(IWorkspace workspace, string name, esriGeometryType geometryType,
                                                       ISpatialReference spatialReference, IEnumerable<IField> additionalFields)
        {
            IFields fields = new FieldsClass();
            foreach (var field in additionalFields)
            {
                ((IFieldsEdit)fields).AddField(field);
            }
            return CreateFeatureClass(workspace, name, geometryType, spatialReference, fields);
        }

        public static ITable CreateTable(IWorkspace workspace, string name, IFields fields)
        {
            // Without fields the table gets the one every table has, its object id.
            if (fields == null)
            {
                fields = new FieldsClass();
                ((IFieldsEdit)fields).AddField(CreateField("OBJECTID", "OBJECTID", esriFieldType.esriFieldTypeOID, 4, null, false));
            }
            return ((IFeatureWorkspace)workspace).CreateTable(name, fields, null, null, string.Empty);
        }

        /// <summary>
        /// Creates a table of the given fields.
        /// </summary>
        public static ITable CreateTable(IWorkspace workspace, string name, IEnumerable<IField> fields)
        {
            IFieldsEdit fieldsEdit = new FieldsClass();
            foreach (var field in fields)
            {
                fieldsEdit.AddField(field);
            }
            return CreateTable(workspace, name, fieldsEdit);
        }

        public static ITable OpenDatasetFromWorkspaceAsTable(IWorkspace workspace, string name)
        {
            return OpenTableFromWorkspace(workspace, name);
        }

        /// <summary>
        /// True when the workspace holds a feature class, table or raster dataset of that name.
        /// </summary>
        public static bool DatasetExists(IWorkspace workspace, string name)
        {
            var workspace2 = (IWorkspace2)workspace;
            return workspace2.get_NameExists(esriDatasetType.esriDTFeatureClass, name)
                   || workspace2.get_NameExists(esriDatasetType.esriDTTable, name)
                   || workspace2.get_NameExists(esriDatasetType.esriDTRasterDataset, name);
        }

        public static void DeleteFeatureClassInWorkspaceIfExists(this IWorkspace workspace, string name)
        {
            if (((IWorkspace2)workspace).get_NameExists(esriDatasetType.esriDTFeatureClass, name))
            {
                DeleteFeatureClass(OpenFeatureClassFromWorkspace(workspace, name));
            }
        }

        public static void DeleteTableInWorkspaceIfExists(IWorkspace workspace, string name)
        {
            if (((IWorkspace2)workspace).get_NameExists(esriDatasetType.esriDTTable, name))
            {
                DeleteTable(OpenTableFromWorkspace(workspace, name));
            }
        }

        /// <summary>
        /// Recomputes the stored extent of the class after features were added or removed.
        /// </summary>
        public static void UpdateFeatureClassExtent(this IFeatureClass featureClass)
        {
            ((IFeatureClassManage)featureClass).UpdateExtent();
        }

        /// <summary>
        /// Deletes the features the filter finds, all features without filter.
        /// </summary>
        public static void ClearFeatureClass(IFeatureClass featureClass, IQueryFilter queryFilter = null)
        {
            ClearTable((ITable)featureClass, queryFilter);
        }

        /// <summary>
        /// The extent of all features of the class; with a filter, the extent of the features it
        /// finds (null when there are none).
        /// </summary>
        public static IEnvelope GetCommonEnvelope(this IFeatureClass featureClass, IQueryFilter queryFilter = null)
        {
            if (queryFilter == null)
            {
                return ((IGeoDataset)featureClass).Extent;
            }
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, queryFilter, true))
            {
                return GetCommonEnvelope(cursor.Features);
            }
        }

        /// <summary>
        /// The union of the envelopes of the features' shapes (a copy); features without a shape are
        /// skipped; null when none has one.
        /// </summary>
        private static IEnvelope GetCommonEnvelope(IEnumerable<IFeature> features)
        {
            IEnvelope envelope = null;
            foreach (var feature in features)
            {
                if (feature.Shape == null || feature.Shape.IsEmpty)
                {
                    continue;
                }
                if (envelope == null)
                {
                    envelope = GeometryUtils.CreateCopy(feature.Shape.Envelope);
                }
                else
                {
                    envelope.Union(feature.Shape.Envelope);
                }
            }
            return envelope;
        }

        #endregion

        #region Reading features and rows

        public static IFeature GetFeature(IFeatureClass featureClass, int oid)
        {
            return featureClass.GetFeature(oid);
        }

        public static IRow GetRow(ITable table, int oid)
        {
            return table.GetRow(oid);
        }

        /// <summary>
        /// All features the filter finds, read at once.
        /// </summary>
        public static IList<IFeature> GetFeatures(IFeatureClass featureClass, IQueryFilter queryFilter)
        {
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, queryFilter, false))
            {
                return cursor.Features.ToList();
            }
        }

        #endregion

        #region Workspaces by path

        private static IWorkspaceFactory GetWorkspaceFactory(string path, WorkspaceType workspaceType)
        {
            if (workspaceType == WorkspaceType.MdbOrGdb)
            {
                workspaceType = string.Equals(System.IO.Path.GetExtension(path), ".mdb", StringComparison.OrdinalIgnoreCase)
                    ? WorkspaceType.PersonalGeodatabase
                    : WorkspaceType.FileGeodatabase;
            }
            switch (workspaceType)
            {
                case WorkspaceType.PersonalGeodatabase:
                    return new AccessWorkspaceFactoryClass();
                case WorkspaceType.FileSystem:
                    // A folder of the file system: a file geodatabase's (".gdb") or one of shapefiles.
                    return string.Equals(System.IO.Path.GetExtension(path), ".gdb", StringComparison.OrdinalIgnoreCase)
                        ? WorkspaceFactoryContext.Default.GetOrCreateFileGdbWorkspaceFactory()
                        : new ShapefileWorkspaceFactoryClass();
                default:
                    return WorkspaceFactoryContext.Default.GetOrCreateFileGdbWorkspaceFactory();
            }
        }

        /// <summary>
        /// Opens the workspace at the path (a geodatabase, or a folder of shapefiles).
        /// </summary>
        public static IWorkspace OpenWorkspaceFromFile(this string path, WorkspaceType workspaceType = WorkspaceType.FileGeodatabase)
        {
            return GetWorkspaceFactory(path, workspaceType).OpenFromFile(path, 0);
        }

        /// <summary>
        /// Opens the workspace at the path; null when it doesn't exist or can't be opened.
        /// </summary>
        public static IWorkspace TryOpenWorkspaceFromFile(string path, WorkspaceType workspaceType)
        {
            if (string.IsNullOrEmpty(path) || (!System.IO.Directory.Exists(path) && !System.IO.File.Exists(path)))
            {
                return null;
            }
            try
            {
                return OpenWorkspaceFromFile(path, workspaceType);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        /// <summary>
        /// Creates a new workspace at the path (its folder must exist) and opens it.
        /// </summary>
        public static IWorkspace CreateWorkspace(string path, WorkspaceType workspaceType = WorkspaceType.FileGeodatabase)
        {
            var factory = GetWorkspaceFactory(path, workspaceType);
            string parent = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path));
            string name = System.IO.Path.GetFileName(path);
            IWorkspaceName workspaceName = factory.Create(parent, name, null, 0);
            return (IWorkspace)((ESRI.ArcGIS.esriSystem.IName)workspaceName).Open();
        }

        #endregion

        #region Domains and presence

        /// <summary>
        /// Name of the code in a coded value domain; null when the domain has no such code.
        /// </summary>
        public static string GetDomainNameByValue(object value, IDomain domain)
        {
            var codedValueDomain = domain as ICodedValueDomain;
            if (codedValueDomain == null || value == null)
            {
                return null;
            }
            for (int i = 0; i < codedValueDomain.CodeCount; i++)
            {
                if (CommonUtils.AreObjectsEqual(codedValueDomain.get_Value(i), value))
                {
                    return codedValueDomain.get_Name(i);
                }
            }
            return null;
        }

        /// <summary>
        /// True when the filter finds at least one feature.
        /// </summary>
        public static bool HasFeatures(IFeatureClass featureClass, IQueryFilter queryFilter = null)
        {
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, queryFilter, true))
            {
                return cursor.GetNext();
            }
        }

        #endregion

        #region Blobs, indexes and more

        /// <summary>
        /// The bytes of a blob field; null when it holds nothing.
        /// </summary>
        public static byte[] GetRowBlobValue(IRowBuffer row, int fieldIndex)
        {
            var stream = row.get_Value(fieldIndex) as ESRI.ArcGIS.esriSystem.IMemoryBlobStreamVariant;
            if (stream == null)
            {
                return null;
            }
            object bytes;
            stream.ExportToVariant(out bytes);
            return bytes as byte[];
        }

        /// <summary>
        /// Writes the bytes into a blob field; null clears it.
        /// </summary>
        public static void SetRowBlobValue(IRowBuffer row, int fieldIndex, object value)
        {
            var bytes = value as byte[];
            if (bytes == null)
            {
                row.set_Value(fieldIndex, DBNull.Value);
                return;
            }
            var stream = new ESRI.ArcGIS.esriSystem.MemoryBlobStreamClass();
            ((ESRI.ArcGIS.esriSystem.IMemoryBlobStreamVariant)stream).ImportFromVariant(bytes);
            row.set_Value(fieldIndex, stream);
        }

        public static void DeleteIndex(ITable table, IIndex index)
        {
            ((IClass)table).DeleteIndex(index);
        }

        /// <summary>
        /// True when the table has no rows.
        /// </summary>
        public static bool IsEmpty(ITable table)
        {
            using (var cursor = FOGCursor.MakeSearchCursor(table, null, true))
            {
                return !cursor.GetNext();
            }
        }

        /// <summary>
        /// Deletes the workspace (its files) after it was opened.
        /// </summary>
        public static void DeleteWorkspace(IWorkspace workspace)
        {
            string path = workspace.PathName;
            CommonUtils.ReleaseComObject(workspace);
            if (System.IO.Directory.Exists(path))
            {
                FileSystemContext.Default.DeleteDirectory(path, true);
            }
            else
            {
                FileSystemContext.Default.DeleteFile(path);
            }
        }

        /// <summary>
        /// Opens the raster file in the folder.
        /// </summary>
        public static IRasterDataset GetRasterDataset(string directoryPath, string rasterName)
        {
            return OpenRasterWorkspace(directoryPath, false).OpenRasterDataset(rasterName);
        }

        #endregion

        #region Values, names and indexes

        /// <summary>
        /// The values of one field in the rows the filter finds, converted to T; with
        /// <paramref name="skipNulls"/> rows without value are left out.
        /// </summary>
        public static IList<T> GetValuesFromTable<T>(this ITable table, IQueryFilter queryFilter, int fieldIndex, bool skipNulls)
        {
            var values = new List<T>();
            using (var cursor = FOGCursor.MakeSearchCursor(table, queryFilter, true))
            {
                foreach (var row in cursor.Rows)
                {
                    object value = GetRowValue(row, fieldIndex);
                    if ((value == null || value is DBNull) && skipNulls)
                    {
                        continue;
                    }
                    values.Add(FogValuesConverter.ToType(value, default(T)));
                }
            }
            return values;
        }

        /// <summary>
        /// The distinct values of one field in the rows the filter finds; rows without value are
        /// left out.
        /// </summary>
        public static HashSet<T> GetUniqueValues<T>(ITable table, IQueryFilter queryFilter, int fieldIndex)
        {
            return new HashSet<T>(GetValuesFromTable<T>(table, queryFilter, fieldIndex, true));
        }

        /// <summary>
        /// The distinct values of one field in the selected features of the layer that the filter
        /// finds; features without value are left out.
        /// </summary>
        public static HashSet<T> GetUniqueValuesFromSelection<T>(this IFeatureLayer featureLayer, IQueryFilter queryFilter, int fieldIndex)
        {
            var values = new HashSet<T>();
            using (var cursor = FOGCursor.MakeSearchCursor(featureLayer, queryFilter, true, FOG.Interfaces.CursorOptions.Selected))
            {
                foreach (var row in cursor.Rows)
                {
                    object value = GetRowValue(row, fieldIndex);
                    if (value != null && !(value is DBNull))
                    {
                        values.Add(FogValuesConverter.ToType(value, default(T)));
                    }
                }
            }
            return values;
        }

        /// <summary>
        /// The object ids of the selected features of the layer that the filter finds (all the
        /// selected ones without a filter).
        /// </summary>
        public static IList<int> GetSelectedOids(IFeatureLayer featureLayer, IQueryFilter queryFilter)
        {
            var oids = new List<int>();
            using (var cursor = FOGCursor.MakeSearchCursor(featureLayer, queryFilter, true, FOG.Interfaces.CursorOptions.Selected))
            {
                foreach (var row in cursor.Rows)
                {
                    oids.Add(row.OID);
                }
            }
            return oids;
        }

        /// <summary>
        /// The values of one field in the features the layer shows (its display feature class,
        /// with its joins) that the filter finds; with <paramref name="skipNulls"/> features
        /// without value are left out.
        /// </summary>
        public static IList<T> GetValuesFromDisplayClass<T>(IGeoFeatureLayer featureLayer, IQueryFilter queryFilter, int fieldIndex, bool skipNulls)
        {
            return GetValuesFromTable<T>((ITable)featureLayer.DisplayFeatureClass, queryFilter, fieldIndex, skipNulls);
        }

        public static string GetTableName(object table)
        {
            var dataset = table as IDataset;
            return dataset == null ? string.Empty : dataset.Name;
        }

        /// <summary>
        /// Adds an attribute index of that name over the field.
        /// </summary>
        public static void AddIndexToFeatureClass(IFeatureClass featureClass, string indexName, string fieldName)
        {
            IFields fields = new FieldsClass();
            ((IFieldsEdit)fields).AddField(featureClass.Fields.get_Field(featureClass.FindField(fieldName)));
            IIndex index = new IndexClass();
            var indexEdit = (IIndexEdit)index;
            indexEdit.Name_2 = indexName;
            indexEdit.Fields_2 = fields;
            ((IClass)featureClass).AddIndex(index);
        }

        /// <summary>
        /// Opens a file geodatabase that holds rasters.
        /// </summary>
        public static IRasterWorkspaceEx OpenGeodatabaseBasedRaterWorkspace(string path)
        {
            return (IRasterWorkspaceEx)OpenWorkspaceFromFile(path, WorkspaceType.FileGeodatabase);
        }

        #endregion

        #region Rows by value, selections and content

        public static bool HasRows(ITable table, IQueryFilter queryFilter = null)
        {
            using (var cursor = FOGCursor.MakeSearchCursor(table, queryFilter, true))
            {
                return cursor.GetNext();
            }
        }

        /// <summary>
        /// A field value as bool: numbers other than 0 are true; no value is false.
        /// </summary>
        public static bool GetRowBoolValue(IRow row, int fieldIndex)
        {
            return FogValuesConverter.ToBoolean(GetRowValue(row, fieldIndex), false);
        }

        /// <summary>
        /// The first row whose field holds the value (compared by value, so a short 1 matches an
        /// int 1); null when there is none.
        /// </summary>
        public static IRow GetRowByFieldValue(this ITable table, int fieldIndex, object value)
        {
            using (var cursor = FOGCursor.MakeSearchCursor(table, null, false))
            {
                foreach (var row in cursor.Rows)
                {
                    if (CommonUtils.AreObjectsEqual(GetRowValue(row, fieldIndex), value))
                    {
                        return row;
                    }
                }
            }
            return null;
        }

        public static IFeature GetFeatureByFieldValue(IFeatureClass featureClass, int fieldIndex, object value)
        {
            return GetRowByFieldValue((ITable)featureClass, fieldIndex, value) as IFeature;
        }

        /// <summary>
        /// Value of the code with that name in a coded value domain (names compared ignoring case
        /// when asked); null when there is none.
        /// </summary>
        public static object GetDomainValueByName(string name, IDomain domain, bool ignoreCase)
        {
            var codedValueDomain = domain as ICodedValueDomain;
            if (codedValueDomain == null || name == null)
            {
                return null;
            }
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            for (int i = 0; i < codedValueDomain.CodeCount; i++)
            {
                if (string.Equals(codedValueDomain.get_Name(i), name, comparison))
                {
                    return codedValueDomain.get_Value(i);
                }
            }
            return null;
        }

        /// <summary>
        /// Extent of the selected features of the layer the filter finds (all selected without
        /// filter); null without selection.
        /// </summary>
        public static IEnvelope GetCommonEnvelopeForSelectedFeatures(ESRI.ArcGIS.Carto.IFeatureLayer featureLayer, IQueryFilter queryFilter)
        {
            using (var cursor = FOGCursor.MakeSearchCursor(featureLayer, queryFilter, true, FOG.Interfaces.CursorOptions.Selected))
            {
                return GetCommonEnvelope(cursor.Features);
            }
        }

        /// <summary>
        /// Replaces the rows of the target by copies of the source's rows (fields mapped by name).
        /// </summary>
        public static void ReplaceTableContent(ITable source, ITable target, FOG.Interfaces.IFogProgressBar progressBar)
        {
            ClearTable(target);
            var copier = new Utilities.RowValueCopier();
            copier.InitializeMappingByName(source, target);
            progressBar.Initialize(string.Empty, source.RowCount(null));
            using (var insertCursor = FOGCursor.MakeInsertCursor(target))
            using (var searchCursor = FOGCursor.MakeSearchCursor(source, null, true))
            {
                foreach (var row in searchCursor.Rows)
                {
                    IRowBuffer buffer = target.CreateRowBuffer();
                    copier.CopyValues(row, buffer);
                    insertCursor.InsertRow(buffer);
                    progressBar.Step();
                }
            }
        }

        #endregion

        #region Domains, datasets and buffers

        /// <summary>
        /// The codes of a coded value domain with their names; empty for other domains.
        /// </summary>
        public static IDictionary<object, string> GetDomainValuesAndNames(this IDomain domain)
        {
            var result = new Dictionary<object, string>();
            var codedValueDomain = domain as ICodedValueDomain;
            if (codedValueDomain != null)
            {
                for (int i = 0; i < codedValueDomain.CodeCount; i++)
                {
                    result[codedValueDomain.get_Value(i)] = codedValueDomain.get_Name(i);
                }
            }
            return result;
        }

        /// <summary>
        /// The datasets of that type in the workspace (inside feature datasets too).
        /// </summary>
        public static IList<IDataset> GetDatasetsOfType(this IWorkspace workspace, esriDatasetType datasetType)
        {
            using (var iterator = new SafeDatasetIterator())
            {
                iterator.Initalize(workspace, datasetType);
                return iterator.ToList();
            }
        }

        /// <summary>
        /// Opens the shapefile of that name in the folder.
        /// </summary>
        public static IFeatureClass OpenFeatureClassFromShapefile(string folder, string shapefileName)
        {
            var workspace = OpenWorkspaceFromFile(folder, WorkspaceType.FileSystem);
            return OpenFeatureClassFromWorkspace(workspace, System.IO.Path.GetFileNameWithoutExtension(shapefileName));
        }

        /// <summary>
        /// Writes the default value of each editable field of the table into the buffer.
        /// </summary>
        public static void FillRowBufferByDefaultValues(this IRowBuffer buffer, ITable table)
        {
            IFields fields = table.Fields;
            for (int i = 0; i < fields.FieldCount; i++)
            {
                IField field = fields.get_Field(i);
                if (field.Editable && field.Type != esriFieldType.esriFieldTypeGeometry && field.Type != esriFieldType.esriFieldTypeOID
                    && field.DefaultValue != null && !(field.DefaultValue is DBNull))
                {
                    buffer.set_Value(i, field.DefaultValue);
                }
            }
        }

        /// <summary>
        /// A new buffer of the table filled with its fields' default values.
        /// </summary>
        public static IRowBuffer FillRowBufferByDefaultValues(ITable table)
        {
            IRowBuffer buffer = table.CreateRowBuffer();
            FillRowBufferByDefaultValues(buffer, table);
            return buffer;
        }

        /// <summary>
        /// The shapes of the features the filter finds, gathered in a geometry bag.
        /// </summary>
        public static IEnumGeometry GetGeometriesAsGeometryBag(IFeatureClass featureClass, IQueryFilter queryFilter)
        {
            IGeometryBag bag = new GeometryBagClass();
            bag.SpatialReference = GetSpatialReference(featureClass);
            var collection = (IGeometryCollection)bag;
            object missing = Type.Missing;
            using (var cursor = FOGCursor.MakeSearchCursor(featureClass, queryFilter, true))
            {
                foreach (var feature in cursor.Features)
                {
                    if (feature.Shape != null && !feature.Shape.IsEmpty)
                    {
                        collection.AddGeometry(feature.ShapeCopy, ref missing, ref missing);
                    }
                }
            }
            var geometries = (IEnumGeometry)bag;
            geometries.Reset();
            return geometries;
        }

        #endregion

        #region Changes, spatial queries and precision

        /// <summary>
        /// True when any field of the row was changed since it was read.
        /// </summary>
        public static bool IsAnyValueChanged(this IRow row)
        {
            var changes = (IRowChanges)row;
            for (int i = 0; i < row.Fields.FieldCount; i++)
            {
                if (changes.get_ValueChanged(i))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The features of the class in the relation to the geometry (and the where clause, when
        /// given).
        /// </summary>
        public static IFeatureCursor PerformSpatialQuery(IFeatureClass featureClass, IGeometry geometry,
                                                         esriSpatialRelEnum spatialRelation, string whereClause)
        {
            var filter = CreateSpatialFilter(string.Empty, whereClause ?? string.Empty, geometry, featureClass.ShapeFieldName, spatialRelation);
            return featureClass.Search(filter, false);
        }

        /// <summary>
        /// The XY resolution of the class's spatial reference (its smallest coordinate step).
        /// </summary>
        public static double GetDatasetPrecision(IFeatureClass featureClass)
        {
            return GeometryUtils.GetSpatialReferencePrecision(GetSpatialReference(featureClass));
        }

        /// <summary>
        /// The workspace's text for an SQL special character (such as the wildcard).
        /// </summary>
        public static string GetSpecialCharacter(IWorkspace workspace, esriSQLSpecialCharacters specialCharacter)
        {
            return ((ISQLSyntax)workspace).GetSpecialCharacter(specialCharacter);
        }

        /// <summary>
        /// Appends copies of the source's rows to the target (fields mapped by name) and returns
        /// the object ids of the new rows.
        /// </summary>
        public static IEnumerable<int> AddTableContent(ITable source, ITable target, FOG.Interfaces.IFogProgressBar progressBar)
        {
            var newOids = new List<int>();
            var copier = new Utilities.RowValueCopier();
            copier.InitializeMappingByName(source, target);
            progressBar.Initialize(string.Empty, source.RowCount(null));
            using (var insertCursor = FOGCursor.MakeInsertCursor(target))
            using (var searchCursor = FOGCursor.MakeSearchCursor(source, null, true))
            {
                foreach (var row in searchCursor.Rows)
                {
                    IRowBuffer buffer = target.CreateRowBuffer();
                    copier.CopyValues(row, buffer);
                    newOids.Add(Convert.ToInt32(insertCursor.InsertRow(buffer)));
                    progressBar.Step();
                }
            }
            return newOids;
        }

        #endregion
    }
}
