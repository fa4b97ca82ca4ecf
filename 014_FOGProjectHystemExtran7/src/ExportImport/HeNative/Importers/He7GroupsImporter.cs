/*
 * Imports native groups into the "Groups" table and rebuilds their membership rows in a group item
 * dataset. DoImport loads that dataset and groups the model's GruppenzuordnungDO entries by
 * Gruppe. It then runs the base import, which calls Assign for each group, and finally saves and
 * disposes the dataset. Each membership's native element type string is mapped to a structure
 * element. In All or Update mode with MergeGroups set, existing members are kept and duplicate
 * memberships are skipped; otherwise a group's members are replaced. Meta-groups are refused
 * through CantInsertEntity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExtensionMethods;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.GroupItems;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groups;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7GroupsImporter : He7SingleElementCenteredSectionImporter<GruppeDO>
    {
        /// <summary>
        /// Set only while DoImport runs; AddGroupItems uses both fields for every group.
        /// </summary>
        private He7GroupItemDataset m_groupItemDataset;
        private ILookup<string, GruppenzuordnungDO> m_groupItemsByGroup;

        public He7GroupsImporter(IFogStructure structure)
            : base(structure)
        {
            ElementToImportInto = Structure["Groups"];
            // The importer takes its Name from the target element's database name.
            Name = ElementToImportInto.DBName;
        }

        /// <summary>
        /// Group membership rows in "GroupFeatures" are cleared together with the groups.
        /// </summary>
        protected override void ClearTable(IHe7NativeObjectModel model)
        {
            base.ClearTable(model);
            Structure["GroupFeatures"].ESRITable.ClearTable();
        }

        /// <summary>
        /// The dataset must be loaded before base.DoImport because each Assign edits it, and it is
        /// saved once after all groups have been assigned.
        /// </summary>
        protected override void DoImport(IHe7NativeObjectModel model)
        {
            m_groupItemDataset = new He7GroupItemDataset(Structure);
            m_groupItemDataset.LoadData();

            m_groupItemsByGroup =
                model.GetList<GruppenzuordnungDO>().ToLookup(item => item.Gruppe);

            base.DoImport(model);

            m_groupItemDataset.SaveData();
            m_groupItemDataset.Dispose();
            m_groupItemDataset = null;

            m_groupItemsByGroup = null;
        }

        /// <summary>
        /// AssignId must precede AddGroupItems, which selects memberships and tags new items by
        /// group.ID.
        /// </summary>
        protected override void Assign(GruppeDO entity, IRowBuffer row)
        {
            var group = CreateGroup(row);
            group.AssignId(entity.Name);
            group.Comments = entity.Kommentar;
            AddGroupItems(entity, group);

            group.Row.ToRowBuffer(row);
        }

        private IHe7Group CreateGroup(IRowBuffer row)
        {
            return new He7Group(
                ElementToImportInto.CreateNewRow());
        }

        /// <summary>
        /// Scopes the item dataset to this group and then either merges or replaces its members.
        /// For example, with merging on and an existing Pipe member "P1", incoming RohrDO entries
        /// "P1" and "P2" add only "P2".
        /// </summary>
        private void AddGroupItems(GruppeDO entity, IHe7Group group)
        {
            m_groupItemDataset.InitializeEditableItemsForParent(group);

            IEnumerable<GruppenzuordnungDO> groupItemsToImport = m_groupItemsByGroup[group.ID];
            Dictionary<string, HashSet<string>> existingGroupItems = null;
            // Merging builds a set of existing item IDs per dataset name from the group's current
            // items; duplicates in the editable items collapse in the HashSet.
            if ((ImportMode == He7NativeImportExportMode.All || ImportMode == He7NativeImportExportMode.Update) && MergeGroups)
            {
                existingGroupItems = new Dictionary<string, HashSet<string>>();
                foreach (IHe7GroupItem editableItem in m_groupItemDataset.EditableItems)
                {
                    if (!existingGroupItems.ContainsKey(editableItem.ItemDatasetName))
                    {
                        existingGroupItems[editableItem.ItemDatasetName] = new HashSet<string>();
                    }

                    existingGroupItems[editableItem.ItemDatasetName].Add(editableItem.ItemId);
                }
            }
            else
            {
                // Outside merge mode the group's current members are all removed, so only the
                // imported memberships remain.
                m_groupItemDataset.EditableItems.RemoveAll();
            }

            GruppenzuordnungDO[] gruppenzuordnungDos = groupItemsToImport as GruppenzuordnungDO[] ?? groupItemsToImport.ToArray();
            // Reconcile runs even with nothing to add, so the removal made in replace mode is
            // applied.
            if (!gruppenzuordnungDos.Any())
            {
                m_groupItemDataset.ReconcileEditableItems();
                return;
            }


            foreach (GruppenzuordnungDO groupItemEntity in gruppenzuordnungDos)
            {
                // A null result means the type mapped to no element, as for a catchment that is
                // neither kind, and that membership is skipped.
                string datasetName = GetFogElementByNativeDatasetName(groupItemEntity)?.DBName;
                if (datasetName == null) continue;
                // The null-conditional comparison with true makes this check false in replace
                // mode, where existingGroupItems is null.
                if (existingGroupItems?.ContainsKey(datasetName) == true &&
                    existingGroupItems[datasetName].Contains(groupItemEntity.Element)) continue;
                IHe7GroupItem groupItem = m_groupItemDataset.CreateNewItem();
                groupItem.ItemId = groupItemEntity.Element;
                groupItem.GroupId = group.ID;
                groupItem.ItemDatasetName = datasetName;
                m_groupItemDataset.EditableItems.Add(groupItem);
            }
            m_groupItemDataset.ReconcileEditableItems();
        }

        /// <summary>
        /// Maps a native type name to a structure element. Area and catchment types need extra
        /// lookups, and an unlisted type throws instead of being dropped.
        /// </summary>
        private IFogElement GetFogElementByNativeDatasetName(GruppenzuordnungDO groupAssignment)
        {
            string elementType = groupAssignment.Elementtyp;
            switch (elementType)
            {
                case "HReglerDO":                   return Structure["HController"];
                case "QReglerDO":                   return Structure["QController"];
                case "RohrDO":                      return Structure["Pipe"];
                case "SchachtDO":                   return Structure["Manhole"];
                case "SpeicherschachtDO":           return Structure["Basin"];
                case "VersickerungselementDO":      return Structure["Soakaway"];
                case "WehrDO":                      return Structure["Weir"];
                case "DrosselDO":                   return Structure["Throttle"];
                case "PumpeDO":                     return Structure["Pump"];
                case "AuslassDO":                   return Structure["Outlet"];
                case "GrundSeitenauslassDO":        return Structure["Orifice"];
                case "EinzeleinleiterDO":           return Structure["PointSource"];
                case "SchieberDO":                  return Structure["Valve"];
                case "AussengebietDO":              return Structure["ExternalAreas"];
                // Areas are resolved by ID because one native type covers several target tables.
                case "FlaecheDO":                   return GetFogAreaElementName(groupAssignment.Element);
                case "RegenwasserbehandlungDO":     return Structure["StormwaterTreatment"];
                case "RegenschreiberDO":            return Structure["Raingauge"];
                
                // The sanitary flag is tested first, so an entity with both flags goes to
                // SanitaryCatchment. With neither flag, or a missing or mistyped ElementRef, it
                // returns null.
                case "GipsEinzugsflaecheDO":        
                    var gipsEinzugsflaeche = groupAssignment.ElementRef as GipsEinzugsflaecheDO;
                    if (gipsEinzugsflaeche == null) { return null; }
                    if (gipsEinzugsflaeche.IsTwEinzugsflaeche)
                    {
                        return Structure["SanitaryCatchment"];
                    }
                    if (gipsEinzugsflaeche.IsEinzugsflaeche)
                    {
                        return Structure["Catchment"];
                    }
                    return null;

                case "BauwerkDO":               return Structure["Bauwerk"];

                default: throw new Exception("Element type " + elementType + " not supported in groups");
            }
        }

        /// <summary>
        /// Tests VirtualArea, Building, Road, Water and Green in that order, and the first element
        /// holding the ID wins. An ID found in none of them falls back to VirtualArea.
        /// </summary>
        private IFogElement GetFogAreaElementName(string id)
        {
            var virtualAreaElement = Structure["VirtualArea"];
            if (virtualAreaElement.ItemExists(id)) { return virtualAreaElement; }

            var buildingElement = Structure["Building"];
            if (buildingElement.ItemExists(id)) { return buildingElement; }

            var roadElement = Structure["Road"];
            if (roadElement.ItemExists(id)) { return roadElement; }

            var waterElement = Structure["Water"];
            if (waterElement.ItemExists(id)) { return waterElement; }

            var greenElement = Structure["Green"];
            if (greenElement.ItemExists(id)) { return greenElement; }

            return virtualAreaElement; //Defaulting to VirtualArea
        }

        /// <summary>
        /// Meta-groups are never inserted, in addition to whatever the base check refuses.
        /// </summary>
        protected override bool CantInsertEntity(GruppeDO entity)
        {
            return base.CantInsertEntity(entity) || entity.IstMetagruppe;
        }
    }
}
