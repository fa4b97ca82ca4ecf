/*
 * Generates IDs of the form base_N that do not collide with IDs already stored in a feature class.
 * InitializeWithExistingIds must run first: it resets the counter and loads every non-null ID
 * field value into a set. GetNextUniqueId then appends an underscore when missing and increments
 * the counter until the suggestion is absent from the set, and records the result so later calls
 * skip it.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.Network.Construction
{
    /// <summary>
    /// This naming strategy will suggest new IDs following this
    /// pattern: {prefix}_{index}
    /// </summary>
    public class FogNamingStrategy
    {
        private int m_counter;

        protected HashSet<string> ExistingIds { get; private set; }

        public void InitializeWithExistingIds(IFogElement element)
        {
            ResetGenerator();
            ExistingIds = new HashSet<string>();

            IFogField idField = element.Fields.IDField;
            IQueryFilter filter = GdbUtils.CreateQueryFilter(FOGCursor.MakeFieldsList(element, true, false, idField.FOGName), string.Empty);
            filter.WhereClause = FogQueryConstructor.FieldIsNotNull(idField.ESRIName);
            using (var cursor = FOGCursor.MakeSearchCursor(
                element.ESRIFeatureClass,
                filter,
                true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    string id = Convert.ToString(GdbUtils.GetRowValue(row, idField.ESRIIndex));
                    AddNewId(id);
                }
            }
            CommonUtils.ReleaseComObject(filter);
        }

        protected void AddNewId(string id)
        {
            if (!ExistingIds.Contains(id))
                ExistingIds.Add(id);
        }

        public void ResetGenerator()
        {
            m_counter = 0;
        }

        /// <summary>
        /// The counter is shared across bases. With an empty set, GetNextUniqueId("A") returns A_1
        /// and then GetNextUniqueId("B") returns B_2. ResetGenerator restarts numbering at 1, but
        /// the set still prevents reuse of any ID already handed out.
        /// </summary>
        public virtual string GetNextUniqueId(string originalId)
        {
            var newIdBase = originalId;
            if (!newIdBase.EndsWith("_"))
                newIdBase += "_";
            string newId;
            do
            {
                newId = GetNextIdSuggestion(newIdBase);
            } while (ExistingIds.Contains(newId));

            AddNewId(newId);
            return newId;
        }

        private string GetNextIdSuggestion(string newIdBase)
        {
            return string.Format("{0}{1}", newIdBase, ++m_counter);
        }
    }
}
