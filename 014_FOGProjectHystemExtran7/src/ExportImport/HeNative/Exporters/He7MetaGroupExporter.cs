/*
 * Exports meta groups together with their group assignments. DoExport loads a
 * He7MetaGroupAssignmentDataset and indexes the model's existing MetagruppenzuordnungDO items by
 * meta group, then runs the base export. Afterwards it disposes the dataset and clears the field.
 * The overrides Assign, OnMainItemInserted and OnMainItemUpdated rely on that state, so the
 * assignment handling only works while DoExport is running. An insert adds the current
 * assignments; an update first deletes the stored ones.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.MetaGroupAssignments;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.MetaGroups;
using FOG.Project.Objects.Row;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Represents the exporter class for meta groups.
    /// </summary>
    internal class He7MetaGroupExporter : He7IndependentElementExporter<MetagruppeDO>
    {
        /// <summary>
        /// Set only between loading and disposal in DoExport; InsertAssignments reads it.
        /// </summary>
        private He7MetaGroupAssignmentDataset m_metaGroupAssignmentDataset;

        /// <summary>
        /// A snapshot of the model's assignments, keyed by Metagruppe and taken once before the
        /// base export. It is not refreshed after the deletes and inserts made later.
        /// </summary>
        private ILookup<string, MetagruppenzuordnungDO>
            m_existingMetaGroupAssignments;

        /// <inheritdoc />
        public He7MetaGroupExporter(IFogProject project)
            : base(project)
        {
            ExportedElement = Structure[He7StructureConstants.MetaGroups.ELEMENT_NAME];
        }

        /// <inheritdoc />
        protected override void DoExport(IHe7NativeObjectModel model)
        {
            m_metaGroupAssignmentDataset = new He7MetaGroupAssignmentDataset(Structure);
            m_metaGroupAssignmentDataset.LoadData();
            m_existingMetaGroupAssignments = model.GetList<MetagruppenzuordnungDO>().ToLookup(groupItem => groupItem.Metagruppe);
            // base.DoExport must run after both fields are set, because the overrides reached
            // during the export read them.
            base.DoExport(model);
            m_metaGroupAssignmentDataset.Dispose();
            m_metaGroupAssignmentDataset = null;
        }

        /// <inheritdoc />
        protected override void OnMainItemUpdated(IHe7NativeObjectModel model, IRow row, MetagruppeDO item)
        {
            IHe7MetaGroup metaGroup = CreateMetaGroup(row);
            // An ILookup indexer returns an empty sequence for a missing key, so a meta group with
            // no stored assignments simply gets new ones inserted.
            IEnumerable<MetagruppenzuordnungDO> existingMetaGroupAssignments = m_existingMetaGroupAssignments[metaGroup.ID];
            MetagruppenzuordnungDO[] metaGroupAssignments = existingMetaGroupAssignments as MetagruppenzuordnungDO[] ??
                                                            existingMetaGroupAssignments.ToArray();
            // An update replaces assignments wholesale: every stored assignment for this ID is
            // deleted, then the dataset's current ones are inserted.
            if (metaGroupAssignments.Any())
            {
                foreach (MetagruppenzuordnungDO metaGroupAssignment in metaGroupAssignments)
                {
                    model.NativeObjectModel.Delete(metaGroupAssignment);
                }
            }
            InsertAssignments(model, row);
        }

        /// <inheritdoc />
        protected override void OnMainItemInserted(IHe7NativeObjectModel model, IRow row, MetagruppeDO modelItem)
        {
            InsertAssignments(model, row);
        }

        private void InsertAssignments(IHe7NativeObjectModel model, IRow row)
        {
            IHe7MetaGroup metaGroup = CreateMetaGroup(row);
            // The dataset is narrowed to this meta group before EditableItems is read, and items
            // marked deleted are skipped.
            m_metaGroupAssignmentDataset.InitializeEditableItemsForParent(metaGroup);
            IEnumerable<IHe7MetaGroupAssigment> editableGroupItems =
                m_metaGroupAssignmentDataset.EditableItems.WithoutDeletedItems();
            foreach (IHe7MetaGroupAssigment editableGroupItem in editableGroupItems)
            {
                CreateModelGroupItem(model, editableGroupItem);
            }
        }

        private MetagruppenzuordnungDO CreateModelGroupItem(IHe7NativeObjectModel model, IHe7MetaGroupAssigment assigment)
        {
            model.GetEntity<MetagruppeDO>(assigment.MetaGroupId);
            // The new assignment gets default values first; then its meta group and group IDs are
            // copied from the dataset item.
            MetagruppenzuordnungDO item = model.CreateEntity<MetagruppenzuordnungDO>();
            item.SetDefaultValues();
            item.Metagruppe = assigment.MetaGroupId;
            item.Gruppe = assigment.GroupId;
            return item;
        }

        /// <inheritdoc />
        protected override void Assign(MetagruppeDO entity, IRowBuffer row)
        {
            // Only the comment is taken from the row here; the assignments are written by the
            // insert and update overrides.
            IHe7MetaGroup metaGroup = CreateMetaGroup(row);
            entity.Kommentar = metaGroup.Comments;
        }

        private IHe7MetaGroup CreateMetaGroup(IRowBuffer row)
        {
            return new He7MetaGroup(row, ExportedElement);
        }
    }
}
