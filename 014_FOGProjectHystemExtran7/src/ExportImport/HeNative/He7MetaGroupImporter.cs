/*
 * Imports meta groups from a native object model into the MetaGroups table and writes each group's
 * group assignments into the MetaGroupAssignments table. DoImport loads the assignment dataset and
 * indexes the model's assignment objects by meta-group name before the base import runs. It saves
 * and releases them afterwards. Assign builds one meta group per row and then replaces its
 * assignments.
 */
using System.Linq;

using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.MetaGroupAssignments;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.MetaGroups;

using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative
{
	internal sealed class He7MetaGroupImporter : He7SingleElementCenteredSectionImporter<MetagruppeDO>
	{
		private He7MetaGroupAssignmentDataset m_assignmentDataset;
		private ILookup<string, MetagruppenzuordnungDO> m_assignmentsByMetaGroup;

		public He7MetaGroupImporter(IFogStructure structure) : base(structure)
		{
			ElementToImportInto = Structure["MetaGroups"];
			Name = ElementToImportInto.DBName;
		}

		#region implemented abstract members of He7EntityImporter

		/// <summary>
		/// Both tables are emptied so that no assignments remain for groups that are no longer
		/// imported.
		/// </summary>
		protected override void ClearTable(IHe7NativeObjectModel model)
		{
			base.ClearTable(model);
			GdbUtils.ClearTable(Structure["MetaGroupAssignments"].ESRITable);
		}

		protected override void DoImport(IHe7NativeObjectModel model)
		{
			m_assignmentDataset = new He7MetaGroupAssignmentDataset(Structure);
			m_assignmentDataset.LoadData();
			// Lookup indexing returns an empty sequence for an unknown key, so a group without
			// assignments needs no special case.
			m_assignmentsByMetaGroup = model.GetList<MetagruppenzuordnungDO>().
				ToLookup(item => item.Metagruppe);
			// Assign reads both fields, so they must be set before this call and stay set until it
			// returns.
			base.DoImport(model);
			m_assignmentDataset.SaveData();
			m_assignmentDataset.Dispose();
			m_assignmentDataset = null;
			m_assignmentsByMetaGroup = null;
		}

		protected override void Assign(MetagruppeDO entity, IRowBuffer row)
		{
			var metaGroup = CreateMetaGroup(row);
			metaGroup.AssignId(entity.Name);
			metaGroup.Comments = entity.Kommentar;
			AddMetagroupAssignments(entity, metaGroup);
			metaGroup.Row.ToRowBuffer(row);
		}

		#endregion
		private IHe7MetaGroup CreateMetaGroup(IRowBuffer row)
		{
			return new He7MetaGroup(
				ElementToImportInto.CreateNewRow()
			);
		}

		private void AddMetagroupAssignments(MetagruppeDO entity, IHe7MetaGroup metaGroup)
		{
			// Initialisiere m_assignmentDataset mit den Verweisen des zu importierenden Containers
			m_assignmentDataset.InitializeEditableItemsForParent(metaGroup);
			var assignmentsOfEntity = m_assignmentsByMetaGroup[metaGroup.ID];

			// Items are cleared first, so the imported assignments replace existing ones rather
			// than being added to them.
			m_assignmentDataset.EditableItems.RemoveAll();
			var dataObjects = assignmentsOfEntity.ToArray();
			if (!dataObjects.Any())
			{
				// Reconcile still runs when the list is empty, so the cleared state is applied as
				// well.
				m_assignmentDataset.ReconcileEditableItems();
				return;
			}

			foreach (var dataObject in dataObjects)
			{
				IHe7MetaGroupAssigment assignmentToCreate = m_assignmentDataset.CreateNewItem();

				assignmentToCreate.GroupId = dataObject.Gruppe;
				assignmentToCreate.MetaGroupId = metaGroup.ID;
				m_assignmentDataset.EditableItems.Add(assignmentToCreate);
			}

			m_assignmentDataset.ReconcileEditableItems();
		}
	}
}
