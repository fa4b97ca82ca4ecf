/*
 * Removes group membership rows that point at deleted network or area objects. Each group item
 * stores the dataset name of its target and the target's ID, so deletion builds a query matching
 * both and clears the matching rows from the group features table. A per-object path starts from a
 * deleted geodatabase object and resolves its element and ID from the feature class and OID. A
 * bulk path takes an element and a list of IDs, and acts only for element types in a fixed set.
 */
using System.Collections.Generic;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using static FOG.Interfaces.StructureConstants;
using FOG.Project.HystemExtran7;
using FOG.Project.Structure;

namespace FOG.Project.HystemExtran7.Network
{
    /// <summary>
    /// Ensures deletion on all group items resulting from a certain object being deleted.
    /// </summary>
    internal class He7GroupsCleaner
    {
        public He7GroupsCleaner(IFogStructure structure)
        {
            Structure = structure;
            m_appContext = new ApplicationContext(Structure.Application);
        }

        private ApplicationContext m_appContext;
        private IFogStructure Structure { get; set; }

        /// <summary>
        /// Internal element names for which DeleteAllGroupItems acts; for any other element it
        /// returns without building a query.
        /// </summary>
        private readonly HashSet<string> m_supportedElementNames = new HashSet<string>
        {
            Manholes.ELEMENT_NAME,
            He7StructureConstants.Basins.ELEMENT_NAME,
            He7StructureConstants.Outlets.ELEMENT_NAME,
            Pipes.ELEMENT_NAME,
            He7StructureConstants.HController.ELEMENT_NAME,
            He7StructureConstants.QController.ELEMENT_NAME,
            Pumps.ELEMENT_NAME,
            He7StructureConstants.Valves.ELEMENT_NAME,
            He7StructureConstants.Orifices.ELEMENT_NAME,
            He7StructureConstants.Throttles.ELEMENT_NAME,
            He7StructureConstants.Weirs.ELEMENT_NAME,
            Catchments.ELEMENT_NAME,
            He7StructureConstants.Buildings.ELEMENT_NAME,
            He7StructureConstants.Roads.ELEMENT_NAME,
            He7StructureConstants.Greens.ELEMENT_NAME,
            He7StructureConstants.Waters.ELEMENT_NAME,
            He7StructureConstants.VirtualAreas.ELEMENT_NAME,
            He7StructureConstants.NewEstateAreas.ELEMENT_NAME,
            He7StructureConstants.ExternalAreas.ELEMENT_NAME,
            He7StructureConstants.PointFlowSource.ELEMENT_NAME,
        };

        private void OnDelete(IObject changedObject)
        {
            var featureClass = changedObject.Class as IFeatureClass;
            // Rows from non-feature tables are ignored, as are objects without an OID.
            if (featureClass == null)
            {
                return;
            }

            if (!changedObject.HasOID)
            {
                return;
            }

            try
            {
                DeleteAllGroupItemsForObject(featureClass, changedObject.OID);
            }
            catch (System.Exception ex)
            {
                // Errors are shown to the user instead of being thrown, so a failed cleanup does
                // not propagate out of the delete handler.
                m_appContext.ShowErrorMessage(ex.Message);
            }
        }

        private void DeleteAllGroupItemsForObject(IFeatureClass featureClass, int oid)
        {
            // If the class name maps to no element, or the OID to no ID, the null-conditional
            // chain yields null and nothing is deleted; this path does not consult
            // m_supportedElementNames.
            var fogElement = Structure.GetElementByDatabaseName(GdbUtils.GetFeatureClassName(featureClass));
            var objectIdentifier = fogElement?.GetIdFromOid(oid);
            if (objectIdentifier != null)
            {
                var groupFeaturesElement = Structure[He7StructureConstants.GroupFeatures.ELEMENT_NAME];

                // Group items are matched on the element's database name, not its internal name,
                // together with the stored item ID.
                var isSupportedElementTypeQuery = FogQueryConstructor.FieldEquals(groupFeaturesElement,
                    He7StructureConstants.GroupFeatures.ITEM_DATASET_NAME, fogElement.DBName);

                var receiverIdQuery = FogQueryConstructor.FieldEquals(groupFeaturesElement,
                    He7StructureConstants.GroupFeatures.ITEM_ID, objectIdentifier);

                var fullQueryString = FogQueryConstructor.And(isSupportedElementTypeQuery, receiverIdQuery);

                var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, fullQueryString);
                GdbUtils.ClearTable(groupFeaturesElement.ESRITable, queryFilter);
            }
        }

        public void DeleteAllGroupItems(IFogElement element, string[] ids)
        {
            // ids must not be null; an empty array returns before any query is built.
            if (ids.Length < 1)
            {
                return;
            }

            if (!m_supportedElementNames.Contains(element.InternalName))
            {
                return;
            }

            var groupFeaturesElement = Structure[He7StructureConstants.GroupFeatures.ELEMENT_NAME];

            var isSupportedElementTypeQuery = FogQueryConstructor.FieldEquals(groupFeaturesElement,
                He7StructureConstants.GroupFeatures.ITEM_DATASET_NAME, element.DBName);

            // All IDs go into one list condition, so a single ClearTable call removes every
            // matching item for this element.
            var receiverIdQuery = FogQueryConstructor.IdFieldInList(groupFeaturesElement,
                He7StructureConstants.GroupFeatures.ITEM_ID, ids);

            var fullQueryString = FogQueryConstructor.And(isSupportedElementTypeQuery, receiverIdQuery);

            var queryFilter = GdbUtils.CreateQueryFilter(string.Empty, fullQueryString);
            GdbUtils.ClearTable(groupFeaturesElement.ESRITable, queryFilter);
        }
    }
}
