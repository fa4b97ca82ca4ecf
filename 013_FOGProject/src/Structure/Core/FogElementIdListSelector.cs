/*
 * Selects the rows of an element whose ID field matches a fixed list of IDs, by adding an
 * ID-in-list condition to every search or update filter. The count and the selected IDs come
 * straight from the list, not from the table.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;

namespace FOG.Project.Structure.Core
{
    public class FogElementIdListSelector : FogElementSelector
    {

        public FogElementIdListSelector(IFogElement element, params string[] itemIds)
            : base(element)
        {
            ItemIds = itemIds;
        }

        string[] ItemIds { get; }

        public override FOGCursor Search(IQueryFilter filter)
        {
            filter = UpdateFilter(filter);

            return FOGCursor.MakeSearchCursor(Element.ESRIFeatureClass, filter, true);
        }

        public override FOGCursor Update(IQueryFilter filter)
        {
            filter = UpdateFilter(filter);

            return FOGCursor.MakeUpdateCursor(Element.ESRIFeatureClass, filter);
        }

        public override int FeatureCount
        {
            // Counts list entries, not matching rows, so duplicates and IDs absent from the table
            // still count.
            get { return ItemIds.Length; }
        }


        /// <summary>
        /// A null filter is replaced by a new one, and an existing where clause is combined with
        /// AND; for example, A = 1 becomes A = 1 AND the ID list condition. A filter that is passed
        /// in is modified in place.
        /// </summary>
        private IQueryFilter UpdateFilter(IQueryFilter filter)
        {
            if (filter == null)
                filter = GdbUtils.CreateQueryFilter();

            var whereClause = FogQueryConstructor.IdFieldInList(Element, Element.Fields.IDFieldName, ItemIds);

            filter.WhereClause = string.IsNullOrEmpty(filter.WhereClause) ? whereClause : FogQueryConstructor.And(filter.WhereClause, whereClause);
            return filter;
        }

        public override IEnumerable<string> GetSelectedIds()
        {
            return ItemIds;
        }
    }
}
