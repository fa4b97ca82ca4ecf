using System;
using System.IO;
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

        public static IQueryFilter CreateQueryFilter()
        {
            return new QueryFilterClass();
        }

        /// <summary>
        /// A query filter with sub fields ("" for all fields) and a where clause ("" for all
        /// rows).
        /// </summary>
        public static IQueryFilter CreateQueryFilter(string subFields, string whereClause)
        {
            IQueryFilter filter = new QueryFilterClass();
            if (!string.IsNullOrEmpty(subFields))
            {
                filter.SubFields = subFields;
            }
            filter.WhereClause = whereClause ?? string.Empty;
            return filter;
        }

        public static ISpatialFilter CreateSpatialFilter(string subFields, string whereClause, IGeometry geometry,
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
        public static ISpatialFilter CreateSpatialFilter(IGeometry geometry, IFeatureClass featureClass)
        {
            return CreateSpatialFilter(string.Empty, string.Empty, geometry, featureClass.ShapeFieldName,
                                       esriSpatialRelEnum.esriSpatialRelIntersects);
        }

        #endregion

        #region Row values

        /// <summary>
        /// The value of the field; DBNull is returned as null.
        /// </summary>
        public static object GetRowValue(IRow row, int fieldIndex)
        {
            object value = row.get_Value(fieldIndex);
            return value is DBNull ? null : value;
        }

        /// <summary>
        /// Sets the field; null is written as DBNull. The row is not stored.
        /// </summary>
        public static void SetRowValue(IRow row, int fieldIndex, object value)
        {
            row.set_Value(fieldIndex, value ?? DBNull.Value);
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

        public static int GetFeatureCount(IFeatureClass featureClass, IQueryFilter queryFilter = null)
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
        public static void ClearTable(ITable table, IQueryFilter queryFilter = null)
        {
            table.DeleteSearchedRows(queryFilter);
        }

        #endregion

        #region Datasets and workspaces

        public static string GetFeatureClassName(IFeatureClass featureClass)
        {
            return ((IDataset)featureClass).Name;
        }

        public static ISpatialReference GetSpatialReference(IFeatureClass featureClass)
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
            return ((IFeatureWorkspace)workspace).OpenFeatureClass(featureClassName);
        }

        public static ITable OpenTableFromWorkspace(IWorkspace workspace, string tableName)
        {
            return ((IFeatureWorkspace)workspace).OpenTable(tableName);
        }

        public static void DeleteFeatureClass(IFeatureClass featureClass)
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
    }
}
