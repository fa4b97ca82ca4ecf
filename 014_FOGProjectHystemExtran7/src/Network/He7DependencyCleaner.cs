/*
 * Removes group membership rows and clears site-area references when network features are deleted.
 * It runs either for one feature at a time, from editor delete events, or in bulk for an element
 * and a list of ids. Both paths match rows in the "GroupFeatures" element on the element's
 * database name and id(s) and delete them. When a Catchment or StormwaterTreatment goes away, they
 * then null the referencing field in the site-area elements. Register and unregister the editor
 * handler in pairs, because each registration adds another subscription.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Network
{
    internal class He7DependencyCleaner
    {
        private ApplicationContext m_appContext;

        private IFogStructure Structure { get; }

        /// <summary>
        /// Only elements whose InternalName is in this set are handled by the bulk method; for any
        /// other element it returns without touching a table. The editor path does not consult this
        /// set.
        /// </summary>
        private readonly HashSet<string> m_supportedElementNames = new HashSet<string>()
        {
            "Manhole",
            "Basin",
            "Soakaway",
            "Outlet",
            "Pipe",
            "HController",
            "QController",
            "Pump",
            "Valve",
            "Orifice",
            "Throttle",
            "Weir",
            "Catchment",
            "Building",
            "Road",
            "Green",
            "Water",
            "VirtualArea",
            "ExternalAreas",
            "PointSource",
            "StormwaterTreatment",
        };

        /// <summary>
        /// The application context is built from the structure's Application and is used here only
        /// to show errors caught during delete handling.
        /// </summary>
        public He7DependencyCleaner(IFogStructure structure)
        {
            Structure = structure;
            m_appContext = new ApplicationContext(Structure.Application);
        }

        /// <summary>
        /// Deleting a feature in the editor then clears its group entries and references.
        /// </summary>
        public void RegisterOnDeletedEvents()
        {
            // Because this uses +=, calling it twice makes OnDelete run twice per deletion.
            Structure.Extension.Editor.EditorEvents.OnDeleteFeature += OnDelete;
        }

        public void UnregisterOnDeletedEvents()
        {
            Structure.Extension.Editor.EditorEvents.OnDeleteFeature -= OnDelete;
        }

        /// <summary>
        /// Cleanup needs a feature class to find the element and an OID to map to an element id, so
        /// objects lacking either are ignored.
        /// </summary>
        private void OnDelete(IObject changedObject)
        {
            if (!(changedObject.Class is IFeatureClass deletedFeatureClass))
            {
                return;
            }

            if (!changedObject.HasOID)
            {
                return;
            }

            // Any exception is caught and shown to the user, so a failing cleanup does not
            // propagate out of the editor's delete event.
            try
            {
                DeleteDependentObjectsAndReferences(deletedFeatureClass, changedObject.OID);
            }
            catch (Exception e)
            {
                m_appContext.ShowUnknownErrorMessage(e);
            }
        }

        private void DeleteDependentObjectsAndReferences(IFeatureClass featureClass, int oid)
        {
            // The element is looked up by the feature class's database name. If no element
            // matches, or the OID maps to no id, nothing is cleared.
            IFogElement changedElement = Structure.GetElementByDatabaseName(GdbUtils.GetFeatureClassName(featureClass));
            string changedElementId = changedElement?.GetIdFromOid(oid);

            if (changedElementId == null)
            {
                return;
            }

            IFogElement groupsFeatures = Structure["GroupFeatures"];
            string queryElementType = FogQueryConstructor.FieldEquals(groupsFeatures, "ElementType", changedElement.DBName);
            string queryElementId = FogQueryConstructor.FieldEquals(groupsFeatures, "ElementId", changedElementId);
            // A row must match both conditions, so the same id under another element type is kept.
            string query = FogQueryConstructor.And(queryElementType, queryElementId);
            IQueryFilter qf = GdbUtils.CreateQueryFilter(string.Empty, query);
            GdbUtils.ClearTable(groupsFeatures.ESRITable, qf);

            // Site areas that point at the deleted catchment through OriginCatchment get that
            // field set to null.
            if (changedElement.InternalName == "Catchment")
            {
                ClearReferencesForSiteAreas("OriginCatchment", new[] { changedElementId });
            }

            if (changedElement.InternalName == "StormwaterTreatment")
            {
                ClearReferencesForSiteAreas("StormwaterTreatmentID", new[] { changedElementId });
            }
        }

        /// <summary>
        /// The bulk counterpart of the editor path. A Catchment returns right after its site-area
        /// references are cleared, while a StormwaterTreatment also nulls StormwaterTreatmentID on
        /// Catchment rows.
        /// </summary>
        public void DeleteAllGroupItemsAndCatchmentReferences(IFogElement element, string[] ids)
        {
            if (ids.Length < 1)
            {
                return;
            }

            if (!m_supportedElementNames.Contains(element.InternalName))
            {
                return;
            }

            IFogElement groupsFeatures = Structure["GroupFeatures"];
            string queryType = FogQueryConstructor.FieldEquals(groupsFeatures, "ElementType", element.DBName);
            // Matches any id in the array, so ids {"A","B"} remove the group rows for both in one
            // ClearTable call.
            string queryIds = FogQueryConstructor.IdFieldInList(groupsFeatures, "ElementId", ids);
            string query = FogQueryConstructor.And(queryType, queryIds);
            IQueryFilter qf = GdbUtils.CreateQueryFilter(string.Empty, query);

            GdbUtils.ClearTable(groupsFeatures.ESRITable, qf);

            if (element.InternalName == "Catchment")
            {
                ClearReferencesForSiteAreas("OriginCatchment", ids);
                return;
            }

            if (element.InternalName == "StormwaterTreatment")
            {
                ClearReferencesForSiteAreas("StormwaterTreatmentID", ids);
                ClearReferencesForElement("Catchment", "StormwaterTreatmentID", ids);
            }
        }

        private void ClearReferencesForSiteAreas(string fieldName, string[] ids)
        {
            if (ids.Length < 1)
            {
                return;
            }

            // The same field name is cleared in each of these five elements in turn.
            string[] elementNames = new[]
            {
                "Building",
                "Green",
                "Road",
                "Water",
                "VirtualArea",
            };

            foreach (string elementName in elementNames)
            {
                ClearReferencesForElement(elementName, fieldName, ids);
            }
        }

        /// <summary>
        /// Opens an update cursor limited to the one field, sets that field to null in every
        /// matching row, and writes each row back. The using block disposes the cursor even if an
        /// update throws.
        /// </summary>
        private void ClearReferencesForElement(string elementName, string fieldName, string[] ids)
        {
            IFogElement siteArea = Structure[elementName];
            string query = FogQueryConstructor.IdFieldInList(siteArea, fieldName, ids);
            IQueryFilter qf = GdbUtils.CreateQueryFilter(FogQueryConstructor.MakeFieldsList(siteArea, false, false, fieldName), query);

            using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(siteArea.ESRITable, qf))
            {
                foreach (IRow current in cursor.Rows)
                {
                    siteArea.SetRowValue(current, fieldName, null);
                    // Stores the nulled value through the cursor; setting the value on the row
                    // alone does not write it to the table.
                    cursor.UpdateCurrent();
                }
            }
        }
    }
}
