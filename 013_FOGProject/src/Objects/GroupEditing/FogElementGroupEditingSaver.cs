/*
 * Writes changed edited objects back to the element's feature class. Save collects the OIDs of
 * objects flagged Changed and returns at once if there are none. It then opens a cursor over the
 * layer's selection when every changed OID is selected, and over the whole feature class
 * otherwise. Each changed row receives its values, is reported to a row update session and is
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Objects.GroupEditing
{
    internal sealed class FogElementGroupEditingSaver
    {
        private FogElementGroupEditingContent m_content;
        public IFogElement Element { get; set; }

        public void Save(FogElementGroupEditingContent content)
        {
            // Kept in a field so UpdateSavedValues can look edited objects up by OID.
            m_content = content; 
            HashSet<int> changedOids = new HashSet<int>(m_content.Objects.Where( o => o.Changed ).Select( o => o.OID ));
            if (changedOids.Count == 0)
                return;
            bool areChangedItemsAmongSelectedFeatures = AreAllChangesInSelectionOnly(changedOids);
            UpdateSavedValues(changedOids, areChangedItemsAmongSelectedFeatures);
        }

        private bool AreAllChangesInSelectionOnly(HashSet<int> changedOids)
        {
            bool areChangedItemsAmongSelectedFeatures = false;
            IFeatureLayer layer = Element.ESRIFeatureLayer;
            if (layer != null && CartoUtils.HasNotEmptySelection(layer))
            {
                var selectedOids = new HashSet<int>( CartoUtils.GetSelectedOids(layer) );
                // Example: changed {3,7} with selection {3,7,9} gives true, so only selected rows
                // are scanned. Changed {3,8} gives false, so the whole feature class is scanned.
                areChangedItemsAmongSelectedFeatures = changedOids.All( selectedOids.Contains );
            }
            return areChangedItemsAmongSelectedFeatures;
        }

        private void UpdateSavedValues( HashSet<int> changedOids, bool areChangedItemsAmongSelectedFeatures )
        {
            IFeatureLayer layer = Element.ESRIFeatureLayer;
            using (var session = Element.Structure.ObjectGroupFactory.DatasetRowsUpdater.CreateRowUpdateSession())
            {
                // Either cursor may return rows that did not change; the OID check below skips
                // them.
                using (var cursor = areChangedItemsAmongSelectedFeatures ? FOGCursor.MakeUpdateCursor( layer, null, CursorOptions.Selected ) : FOGCursor.MakeUpdateCursor( Element.ESRIFeatureClass, null ))
                {
                    foreach (IRow row in cursor.Rows)
                    {
                        if (changedOids.Contains(row.OID))
                        {
                            m_content[row.OID].SetValuesTo(row);
                            // The session is notified after the new values are set and before
                            // UpdateCurrent stores the row.
                            session.OnChangingRow(row);
                            cursor.UpdateCurrent();
                        }
                    }
                }
            }
        }
    }
}
