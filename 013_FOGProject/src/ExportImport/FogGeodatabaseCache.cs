using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.ExportImport
{
    /// <summary>
    /// This class is made to be a base class for all types of geodatabase caches
    /// created while performing simulations.
    /// 
    /// Data in a geodatabase can change during the process of simulation,
    /// and in order to be up to date each cache traverses fields of a given
    /// FeatureClass and saves the values of its needed fields when it is created.
    /// 
    /// The constructor of this class is defined as protected to 
    /// disallow instantiation of this class outside of its descendant classes.
    /// </summary>
    public abstract class FogGeodatabaseCache
    {
        #region Properties

        /// <summary>
        /// Gets an FOG structure containing all FOG data model layers
        /// created with a given geodatabase workspace.
        /// </summary>
        protected IFogStructure Structure { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FogGeodatabaseCache"/> class.
        /// </summary>
        /// <param name="structure">An FOG structure containing all FOG data model layers
        /// created with a given geodatabase workspace to gain access to IDs by their type names</param>
        protected FogGeodatabaseCache(IFogStructure structure)
        {
            Structure = structure;
        }
        #endregion

        /// <summary>
        /// Adds every non-null ID of the element's feature class into the caller's set, so repeated
        /// calls over several elements build one shared set. Duplicates are skipped by the set.
        /// </summary>
        protected void CacheElementIdsIntoSet(IFogElement element, HashSet<string> ids)
		{
			// The filter limits the fetched fields to the ID field and drops rows whose ID is
			// null, so the cast below never sees a DBNull.
			IQueryFilter filter = GdbUtils.CreateQueryFilter(
				element.Fields.IDField.ESRIName,
                FogQueryConstructor.FieldIsNotNull(element.Fields.IDField.ESRIName)
				);
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureClass, filter, recycling: true))
            {
                IFogField IDField = element.Fields.IDField;
                foreach (IRow row in cursor.Rows)
                {
                    string id = (string)GdbUtils.GetRowValue(row, IDField.ESRIIndex);
                    if (!ids.Contains(id))
                    {
                        ids.Add(id);
                    }
                }
            }
            // The filter is a COM object and is released only after the cursor that used it has
            // been disposed.
            CommonUtils.ReleaseComObject(filter);
		}

		/// <summary>
		/// Returns only those candidate IDs that really exist in the element's table. An empty
		/// candidate list is passed to the query constructor as it stands.
		/// </summary>
		protected HashSet<string> CacheElementIdsIntoSet(IFogElement element,
			IEnumerable<string> potentialIds)
		{
            var queryFilter = GdbUtils.CreateQueryFilter(
                FOGCursor.MakeFieldsList(element, true, false, new string[] { element.Fields.IDFieldName }),
                FogQueryConstructor.IdFieldInList(
                    element,
					element.Fields.IDFieldName,
					potentialIds
					)
				);
            return CacheElementIdsIntoSet(element, queryFilter);
        }

        /// <summary>
        /// Takes ownership of the filter: it is released here once the search ends, so callers must
        /// not reuse it afterwards.
        /// </summary>
        protected HashSet<string> CacheElementIdsIntoSet(IFogElement element, IQueryFilter filter)
        {
            var ids = new HashSet<string>();

            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(element.ESRIFeatureClass, filter, recycling: true))
            {
                IFogField IDField = element.Fields.IDField;
                foreach (IRow row in cursor.Rows)
                {
                    // The cast assumes the ID field holds strings; a null value would give a null
                    // entry in the set.
                    string id = (string)GdbUtils.GetRowValue(row, IDField.ESRIIndex);
                    if (!ids.Contains(id))
                    {
                        ids.Add(id);
                    }
                }
            }
            CommonUtils.ReleaseComObject(filter);

            return ids;
        }
    }
}
