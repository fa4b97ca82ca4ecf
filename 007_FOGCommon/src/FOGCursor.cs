using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Common
{
    /// <summary>
    /// Search, update or insert cursor over a table, a feature class or a feature layer, released
    /// on Dispose. The row last read is the current one, which UpdateCurrent and DeleteCurrent
    /// act on.
    /// </summary>
    public sealed class FOGCursor : IDisposable
    {
        private ICursor m_cursor;
        private IFeatureCursor m_featureCursor;
        private readonly bool m_isInsertCursor;
        private IRow m_currentRow;
        private int m_flushInterval;
        private int m_insertedSinceFlush;

        private FOGCursor(ICursor cursor, bool isInsertCursor)
        {
            m_cursor = cursor;
            m_isInsertCursor = isInsertCursor;
        }

        private FOGCursor(IFeatureCursor cursor, bool isInsertCursor)
        {
            m_featureCursor = cursor;
            m_isInsertCursor = isInsertCursor;
        }

        #region Creation

        public static FOGCursor MakeSearchCursor(ITable table, IQueryFilter queryFilter = null, bool recycling = false)
        {
            var featureClass = table as IFeatureClass;
            if (featureClass != null)
            {
                return MakeSearchCursor(featureClass, queryFilter, recycling);
            }
            return new FOGCursor(table.Search(queryFilter, recycling), false);
        }

        public static FOGCursor MakeSearchCursor(IFeatureClass featureClass, IQueryFilter queryFilter = null, bool recycling = false)
        {
            return new FOGCursor(featureClass.Search(queryFilter, recycling), false);
        }

        /// <summary>
        /// Searches the rows of an element (its feature class or table).
        /// </summary>
        public static FOGCursor MakeSearchCursor(IFogDataLayerSet element, IQueryFilter queryFilter = null, bool recycling = false)
        {
            return MakeSearchCursor(element.ESRITable, queryFilter, recycling);
        }

        /// <summary>
        /// Releases the cursor read so far and starts a new search over the feature class.
        /// </summary>
        public void InitSearchCursor(IFeatureClass featureClass, IQueryFilter queryFilter, bool recycling = false)
        {
            CommonUtils.ReleaseComObject(m_featureCursor);
            CommonUtils.ReleaseComObject(m_cursor);
            m_cursor = null;
            m_currentRow = null;
            m_featureCursor = featureClass.Search(queryFilter, recycling);
        }

        /// <summary>
        /// Searches the features of a layer: without options (or with
        /// <see cref="CursorOptions.Selected"/>) only the layer's selected features are read, with
        /// <see cref="CursorOptions.All"/> every feature (its definition query applies).
        /// </summary>
        public static FOGCursor MakeSearchCursor(IFeatureLayer featureLayer, IQueryFilter queryFilter = null, bool recycling = false,
                                                 CursorOptions options = CursorOptions.Selected)
        {
            if (options == CursorOptions.Selected)
            {
                ICursor cursor;
                ((IFeatureSelection)featureLayer).SelectionSet.Search(queryFilter, recycling, out cursor);
                return new FOGCursor(cursor, false);
            }
            return new FOGCursor(featureLayer.Search(queryFilter, recycling), false);
        }

        /// <summary>
        /// Takes over a row cursor opened elsewhere (such as the rows of a table sort).
        /// </summary>
        public static FOGCursor MakeSearchCursor(ICursor cursor)
        {
            return new FOGCursor(cursor, false);
        }

        /// <summary>
        /// Takes over a feature cursor opened elsewhere.
        /// </summary>
        public static FOGCursor MakeSearchCursor(IFeatureCursor featureCursor)
        {
            return new FOGCursor(featureCursor, false);
        }

        public static FOGCursor MakeUpdateCursor(ITable table, IQueryFilter queryFilter = null, bool recycling = false)
        {
            var featureClass = table as IFeatureClass;
            if (featureClass != null)
            {
                return MakeUpdateCursor(featureClass, queryFilter, recycling);
            }
            return new FOGCursor(table.Update(queryFilter, recycling), false);
        }

        public static FOGCursor MakeUpdateCursor(IFeatureClass featureClass, IQueryFilter queryFilter = null, bool recycling = false)
        {
            return new FOGCursor(featureClass.Update(queryFilter, recycling), false);
        }

        /// <summary>
        /// Updates the features of a layer: without options (or with
        /// <see cref="CursorOptions.Selected"/>) only the layer's selected features, with
        /// <see cref="CursorOptions.All"/> every feature.
        /// </summary>
        public static FOGCursor MakeUpdateCursor(IFeatureLayer featureLayer, IQueryFilter queryFilter = null,
                                                 CursorOptions options = CursorOptions.Selected)
        {
            if (options == CursorOptions.Selected)
            {
                ICursor cursor;
                ((IFeatureSelection)featureLayer).SelectionSet.Update(queryFilter, false, out cursor);
                return new FOGCursor(cursor, false);
            }
            return MakeUpdateCursor(featureLayer.FeatureClass, queryFilter);
        }

        public static FOGCursor MakeInsertCursor(ITable table, bool useBuffering = true)
        {
            var featureClass = table as IFeatureClass;
            if (featureClass != null)
            {
                return MakeInsertCursor(featureClass, useBuffering);
            }
            return new FOGCursor(table.Insert(useBuffering), true);
        }

        public static FOGCursor MakeInsertCursor(IFeatureClass featureClass, bool useBuffering = true)
        {
            return new FOGCursor(featureClass.Insert(useBuffering), true);
        }

        /// <summary>
        /// A buffering insert cursor that writes its buffer after every bufferSize rows; 0 or
        /// less inserts without buffering.
        /// </summary>
        public static FOGCursor MakeInsertCursor(ITable table, int bufferSize)
        {
            FOGCursor cursor = MakeInsertCursor(table, bufferSize > 0);
            cursor.m_flushInterval = bufferSize;
            return cursor;
        }

        public static FOGCursor MakeInsertCursor(IFeatureClass featureClass, int bufferSize)
        {
            FOGCursor cursor = MakeInsertCursor(featureClass, bufferSize > 0);
            cursor.m_flushInterval = bufferSize;
            return cursor;
        }

        #endregion

        #region Field lists

        /// <summary>
        /// Joins the names (each once, empty names left out) into a sub-fields list, such as
        /// "OBJECTID,NAME".
        /// </summary>
        public static string MakeFieldsList(params string[] fieldNames)
        {
            return MakeFieldsList((IEnumerable<string>)fieldNames);
        }

        public static string MakeFieldsList(IEnumerable<string> fieldNames)
        {
            if (fieldNames == null)
            {
                return string.Empty;
            }
            return string.Join(",", fieldNames.Where(n => !string.IsNullOrEmpty(n)).Distinct(StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Sub-fields list for a layer: the given fields, and the object id and the shape field
        /// when asked for.
        /// </summary>
        public static string MakeFieldsList(IFeatureLayer featureLayer, bool includeOid, bool includeShape, params string[] fieldNames)
        {
            return MakeFieldsList(featureLayer.FeatureClass, includeOid, includeShape, fieldNames);
        }

        /// <summary>
        /// Sub-fields list for an element: its object id and shape field when asked for, then the
        /// real names of the given internal field names.
        /// </summary>
        public static string MakeFieldsList(IFogDataLayerSet element, bool includeOid, bool includeShape, params string[] fieldNames)
        {
            return FOG.Common.ArcGisSystem.FogQueryConstructor.MakeFieldsList(element, includeOid, includeShape, fieldNames);
        }

        public static string MakeFieldsList(IFeatureClass featureClass, bool includeOid, bool includeShape, params string[] fieldNames)
        {
            var names = new List<string>();
            if (includeOid && featureClass.HasOID)
            {
                names.Add(featureClass.OIDFieldName);
            }
            if (includeShape)
            {
                names.Add(featureClass.ShapeFieldName);
            }
            if (fieldNames != null)
            {
                names.AddRange(fieldNames);
            }
            return MakeFieldsList(names);
        }

        /// <summary>
        /// Joins values with commas for an IN list; quoted values are put in single quotes, with
        /// quotes inside doubled.
        /// </summary>
        public static string CreateCommaSeparatedList<T>(IEnumerable<T> values, bool quoted = false)
        {
            return string.Join(",", values.Select(v =>
            {
                string text = Convert.ToString(v, CultureInfo.InvariantCulture);
                return quoted ? "'" + text.Replace("'", "''") + "'" : text;
            }));
        }

        #endregion

        #region Reading and writing

        /// <summary>
        /// The row read last, or null before the first and after the last.
        /// </summary>
        public IRow CurrentRow
        {
            get { return m_currentRow; }
        }

        public IFeature CurrentFeature
        {
            get { return m_currentRow as IFeature; }
        }

        /// <summary>
        /// Reads the next row into <see cref="CurrentRow"/>; false at the end.
        /// </summary>
        public bool GetNext()
        {
            m_currentRow = m_featureCursor != null ? m_featureCursor.NextFeature() : m_cursor.NextRow();
            return m_currentRow != null;
        }

        public IEnumerable<IRow> Rows
        {
            get
            {
                while (GetNext())
                {
                    yield return m_currentRow;
                }
            }
        }

        public IEnumerable<IFeature> Features
        {
            get
            {
                while (GetNext())
                {
                    yield return (IFeature)m_currentRow;
                }
            }
        }

        public int FindField(string fieldName)
        {
            return m_featureCursor != null ? m_featureCursor.FindField(fieldName) : m_cursor.FindField(fieldName);
        }

        /// <summary>
        /// Writes the changes of the current row.
        /// </summary>
        public void UpdateCurrent()
        {
            if (m_currentRow == null)
            {
                throw new InvalidOperationException("There is no current row to update.");
            }
            if (m_featureCursor != null)
            {
                m_featureCursor.UpdateFeature((IFeature)m_currentRow);
            }
            else
            {
                m_cursor.UpdateRow(m_currentRow);
            }
        }

        /// <summary>
        /// Deletes the current row.
        /// </summary>
        public void DeleteCurrent()
        {
            if (m_currentRow == null)
            {
                throw new InvalidOperationException("There is no current row to delete.");
            }
            if (m_featureCursor != null)
            {
                m_featureCursor.DeleteFeature();
            }
            else
            {
                m_cursor.DeleteRow();
            }
        }

        /// <summary>
        /// Inserts a row from the buffer and returns its object id.
        /// </summary>
        public int InsertRow(IRowBuffer buffer)
        {
            int oid = m_featureCursor != null
                ? Convert.ToInt32(m_featureCursor.InsertFeature((IFeatureBuffer)buffer))
                : Convert.ToInt32(m_cursor.InsertRow(buffer));
            if (m_flushInterval > 0 && ++m_insertedSinceFlush >= m_flushInterval)
            {
                m_insertedSinceFlush = 0;
                if (m_featureCursor != null)
                {
                    m_featureCursor.Flush();
                }
                else
                {
                    m_cursor.Flush();
                }
            }
            return oid;
        }

        public int InsertFeature(IFeatureBuffer buffer)
        {
            return InsertRow(buffer);
        }

        #endregion

        /// <summary>
        /// Writes buffered inserts and releases the cursor.
        /// </summary>
        public void Dispose()
        {
            if (m_isInsertCursor)
            {
                if (m_featureCursor != null)
                {
                    m_featureCursor.Flush();
                }
                else if (m_cursor != null)
                {
                    m_cursor.Flush();
                }
            }
            CommonUtils.ReleaseComObject(m_featureCursor);
            CommonUtils.ReleaseComObject(m_cursor);
            m_featureCursor = null;
            m_cursor = null;
            m_currentRow = null;
        }
    }
}
