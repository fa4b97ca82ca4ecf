/*
 * Fills a content store with edited objects built by the factory, either from the layer's current
 * selection or from table rows matching a filter. Load uses the content's flags and recorded
 * where-clauses to decide whether a read is needed at all. Both read paths skip OIDs already
 * present, so successive loads accumulate without duplicates. Rows read by filter are still marked
 * as selected when the layer currently selects them.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using System.Collections.Generic;

namespace FOG.Project.Objects.GroupEditing
{
    internal sealed class FogElementGroupEditingLoader
    {
        public IFogElement Element { get; set; }

        public IFogGroupEditedObjectFactory EditedObjectFactory { get; set; }

        public void Load(bool selection, IQueryFilter filter, FogElementGroupEditingContent content )
        {
            if (Element == null)
                throw new InvalidOperationException("Element is null");
            if (EditedObjectFactory == null)
                throw new InvalidOperationException("EditedObjectFactory is null");
            // Selection and a query filter cannot be combined.
            if (selection && filter != null)
                throw new ArgumentException("Filtering with both selection and query filter is not supported");

            if (content.IsAllDataLoaded)
                return;
            string whereClause = filter != null ? filter.WhereClause : null;
            // Trace: with selection requested and the selection already loaded, nothing happens.
            // Without selection, rows are read unless this exact where-clause was applied before.
            if (!content.IsSelectionLoaded || !selection)
            {
                if (selection)
                    LoadFromSelection(content);
                else if (!content.IsLoadedForWhereClause(whereClause))
                {
                    LoadValues(content, filter);
                }
            }
        }

        private void LoadValues(FogElementGroupEditingContent content, IQueryFilter filter)
        {
            // The selected OIDs are gathered up front so each row can be created as a selected or
            // an ordinary object. With no feature layer, no row counts as selected.
            var selectedOids = Element.ESRIFeatureLayer != null ? new HashSet<int>(GdbUtils.GetSelectedOids(Element.ESRIFeatureLayer, null)) : new HashSet<int>();
            using (var cursor = FOGCursor.MakeSearchCursor(Element.ESRITable, filter, true))
            {
                foreach (IRow row in cursor.Rows)
                {
                    if (!content.ContainsOid(row.OID))
                    {
                        var editedObject = selectedOids.Contains(row.OID)
                                               ? EditedObjectFactory.CreateSelectedObject(row, Element)
                                               : EditedObjectFactory.CreateOrdinaryObject(row, Element);
                        content.Add(editedObject);
                    }
                }
            }
            // A null filter reads the whole table. With a filter, the data counts as complete only
            // when the totals match, e.g. 40 held objects against a RowCount of 40. The selection
            // flag follows, since a full load includes every selected row.
            bool isAllDataLoaded = filter == null || content.Objects.Count() == Element.ESRITable.RowCount(null);
            content.IsSelectionLoaded = isAllDataLoaded;
            content.IsAllDataLoaded = isAllDataLoaded;
            if (filter != null)
                content.AddWhereClauseApplied(filter.WhereClause);
        }

        private void LoadFromSelection(FogElementGroupEditingContent content)
        {
            var selection = Element.ESRIFeatureLayer;
            // Without a feature layer nothing is read and both flags stay as they were.
            if (selection != null)
            {
                using (var cursor = FOGCursor.MakeSearchCursor( selection, null, true, CursorOptions.Selected ))
                {
                    foreach (IRow row in cursor.Rows)
                    {
                        if (!content.ContainsOid(row.OID))
                        {
                            var editedObject = EditedObjectFactory.CreateSelectedObject(row, Element);
                            content.Add(editedObject);
                        }
                    }
                }
                content.IsSelectionLoaded = true;
                content.IsAllDataLoaded = false;
            }
        }
    }
}
