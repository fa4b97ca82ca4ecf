/*
 * Exports group rows into GruppeDO entities and group membership into GruppenzuordnungDO entities.
 * DoExport loads the group-item dataset and a lookup of the model's existing memberships, keyed by
 * group, before running the base export loop. After a group is inserted, its memberships are
 * created. After an update, the group's existing memberships are deleted and then created again.
 * Each member is resolved to its native entity through the internal name of its project element; a
 * member that does not resolve produces no membership.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.GroupItems;
using FOG.Project.Objects.Row;
using Evdania.Extran.Data.DataObjects;

#endregion

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal sealed class He7GroupsExporter : He7IndependentElementExporter<GruppeDO>
    {
        #region Private fields

        /// <summary>
        /// Group-item dataset shared by the insert and update callbacks; it is only set while
        /// DoExport runs.
        /// </summary>
        private He7GroupItemDataset m_groupItemDataset;
        /// <summary>
        /// Memberships present in the model before this export, keyed by group name; built once, so
        /// memberships created during the run are not in it.
        /// </summary>
        private ILookup<string, GruppenzuordnungDO> m_existingModelGroupItems;

        #endregion

        #region Constructor

        public He7GroupsExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure["Groups"];
        }

        #endregion

        #region Overrides of He7NativeExporter

        protected override void DoExport(IHe7NativeObjectModel model)
        {
            m_groupItemDataset = new He7GroupItemDataset(Structure);
            m_groupItemDataset.LoadData();

            m_existingModelGroupItems =
                model.GetList<GruppenzuordnungDO>().ToLookup((GruppenzuordnungDO groupItem) => groupItem.Gruppe);

            base.DoExport(model);

            // The dataset is disposed and the field cleared once the base export has returned.
            m_groupItemDataset.Dispose();
            m_groupItemDataset = null;
        }

        protected override void OnMainItemInserted(
            IHe7NativeObjectModel model,
            IRow row,
            GruppeDO modelItem)
        {
            InsertGroupItems(model, row);
        }

        private void InsertGroupItems(IHe7NativeObjectModel model, IRow row)
        {
            IHe7Group group = CreateGroup(row);
            // The dataset is prepared for this group before its editable items are read; items
            // flagged as deleted are skipped.
            m_groupItemDataset.InitializeEditableItemsForParent(group);

            foreach (IHe7GroupItem groupItem in m_groupItemDataset.EditableItems.WithoutDeletedItems())
            {
                CreateModelGroupItem(model, groupItem);
            }
        }

        protected override void OnMainItemUpdated(
            IHe7NativeObjectModel model,
            IRow row,
            GruppeDO item)
        {
            IHe7Group group = CreateGroup(row);
            // A group with no memberships yields an empty sequence; the array is reused when the
            // lookup already returned one, and otherwise the sequence is copied once so it is not
            // enumerated twice.
            IEnumerable<GruppenzuordnungDO> existingItems = m_existingModelGroupItems[group.ID];
            GruppenzuordnungDO[] existingItemsArray = existingItems as GruppenzuordnungDO[] ?? existingItems.ToArray();
            if (existingItemsArray.Any())
            {
                foreach (GruppenzuordnungDO groupItem in existingItemsArray)
                {
                    model.DeleteEntity<GruppenzuordnungDO>(groupItem.Name);
                }
            }

            InsertGroupItems(model, row);
        }

        private GruppenzuordnungDO CreateModelGroupItem(
            IHe7NativeObjectModel model,
            IHe7GroupItem groupItem)
        {
            // Null means either the element type has no mapping or the model has no entity with
            // that id; in both cases the member is dropped.
            ModellObjektDO itemEntity =
                GetNativeEntityByFogElementTypeAndElementId(model, groupItem.ItemDatasetName, groupItem.ItemId);

            if (itemEntity == null)
            {
                return null;
            }

            GruppenzuordnungDO newEntity = model.CreateEntity<GruppenzuordnungDO>();

            newEntity.SetDefaultValues();

            // The membership records the target's class name, display name and entity name, so it
            // refers to the element by name.
            newEntity.Elementtyp = itemEntity.GetClassName();
            newEntity.ElementtypDisplay = itemEntity.GetDisplayName(null);
            newEntity.Element = itemEntity.Name;
            newEntity.Gruppe = groupItem.GroupId;
            // The name is built from Id after the defaults are applied; for example, Id 12 gives
            // Gruppenzuordnung12.
            newEntity.Name = "Gruppenzuordnung" + newEntity.Id;

            return newEntity;
        }

        private ModellObjektDO GetNativeEntityByFogElementTypeAndElementId(
            IHe7NativeObjectModel model,
            string fogDatabaseName,
            string elementId)
        {
            // Maps the project element's internal name to a native entity type. All five area
            // kinds map to FlaecheDO, and Catchment and SanitaryCatchment both map to
            // GipsEinzugsflaecheDO.
            IFogElement fogElement = Structure.GetElementByDatabaseName(fogDatabaseName);
            string internalName = fogElement.InternalName;

            if (internalName == "HController")
            {
                return model.GetEntity<HReglerDO>(elementId);
            }

            if (internalName == "QController")
            {
                return model.GetEntity<QReglerDO>(elementId);
            }

            if (internalName == "Pipe")
            {
                return model.GetEntity<RohrDO>(elementId);
            }

            if (internalName == "Manhole")
            {
                return model.GetEntity<SchachtDO>(elementId);
            }

            if (internalName == "Basin")
            {
                return model.GetEntity<SpeicherschachtDO>(elementId);
            }

            if (internalName == "Soakaway")
            {
                return model.GetEntity<VersickerungselementDO>(elementId);
            }

            if (internalName == "Weir")
            {
                return model.GetEntity<WehrDO>(elementId);
            }

            if (internalName == "Throttle")
            {
                return model.GetEntity<DrosselDO>(elementId);
            }

            if (internalName == "Valve")
            {
                return model.GetEntity<SchieberDO>(elementId);
            }

            if (internalName == "Pump")
            {
                return model.GetEntity<PumpeDO>(elementId);
            }

            if (internalName == "Outlet")
            {
                return model.GetEntity<AuslassDO>(elementId);
            }

            if (internalName == "Orifice")
            {
                return model.GetEntity<GrundSeitenauslassDO>(elementId);
            }

            if (internalName == "ExternalAreas")
            {
                return model.GetEntity<AussengebietDO>(elementId);
            }

            if (internalName == "PointSource")
            {
                return model.GetEntity<EinzeleinleiterDO>(elementId);
            }

            if (internalName == "Building" || internalName == "Road" || internalName == "Green" ||
                internalName == "Water" || internalName == "VirtualArea")
            {
                return model.GetEntity<FlaecheDO>(elementId);
            }

            if (internalName == "StormwaterTreatment")
            {
                return model.GetEntity<RegenwasserbehandlungDO>(elementId);
            }

            if (internalName == "Raingauge")
            {
                return model.GetEntity<RegenschreiberDO>(elementId);
            }

            if (internalName == "Catchment" || internalName == "SanitaryCatchment")
            {
                return model.GetEntity<GipsEinzugsflaecheDO>(elementId);
            }

            if (internalName == "Bauwerk")
            {
                return model.GetEntity<BauwerkDO>(elementId);
            }

            // Any other internal name has no native counterpart and yields null.
            return null;
        }

        protected override void Assign(GruppeDO entity, IRowBuffer row)
        {
            IHe7Group group = CreateGroup(row);

            entity.Kommentar = group.Comments;
            // Exported groups are always marked as ordinary groups, never as meta groups.
            entity.Metagruppe = false;
        }

        private IHe7Group CreateGroup(IRowBuffer row)
        {
            return new SpecificObjects.Parameters.Groups.He7Group(row, ExportedElement);
        }

        #endregion
    }
}
