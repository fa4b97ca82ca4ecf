/*
 * Keeps the membership rows of the MetaGroupAssignments element, each tied to its meta group
 * through MetaGroupId. Selecting for a parent skips rows with an empty MetaGroupId and returns
 * them ordered by GroupId under the current culture, with missing group ids first.
 * InitializeEditableItemsForParent clears the editable list and refills it for one meta group
 * inside a BeginEditableItemsInitialize scope. Passing null leaves the list empty and clears the
 * parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.MetaGroupAssignments
{
	/// <summary>
	/// Набор данных состава групп.
	/// </summary>
	internal sealed class He7MetaGroupAssignmentDataset : FogDependentSpecificObjectDataset<IHe7MetaGroupAssigment>
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="He7MetaGroupAssignmentDataset"/>.
		/// </summary>
		/// <param name="structure">Ячейка гидравлической структуры, к которой относится набор параметров.</param>
		public He7MetaGroupAssignmentDataset(IFogStructure structure) : base(structure)
		{
		}

		/// <inheritdoc />
		protected override string ElementName => "MetaGroupAssignments";

		/// <inheritdoc />
		protected override IHe7MetaGroupAssigment CreateNewItem(IFogRow newItemFogRow)
		{
			return new He7MetaGroupAssignment(newItemFogRow);
		}

		/// <inheritdoc />
		protected override string SecondaryIdInternalFieldName => "MetaGroupId";

		/// <inheritdoc />
		protected override bool IsItemBelongToParent(IHe7MetaGroupAssigment item)
		{
			return item.MetaGroupId == EditableParentId;
		}

		/// <inheritdoc />
		protected override IEnumerable<IHe7MetaGroupAssigment> SelectItemsCorrespondingToParentId(string parentId)
		{
			// The result is copied into a list so it can be sorted in place. For example, GroupId
			// values "B", null, "A" come back as null, "A", "B".
			List<IHe7MetaGroupAssigment> assigments = SelectFromAllItems(assigment => assigment.MetaGroupId == parentId && !string.IsNullOrEmpty(assigment.MetaGroupId)).ToList();
			assigments.Sort(CompareAssignments);
			return assigments;
		}

		/// <summary>
		/// Сравнивает элементы состава по имени группы.
		/// </summary>
		private static int CompareAssignments(IHe7MetaGroupAssigment assigment1, IHe7MetaGroupAssigment assigment2)
		{
			// A null item and a null group id both count as equal to each other and smaller than
			// any set group id. This keeps the ordering consistent for List.Sort.
			if (assigment1 == null || assigment1.GroupId == null)
			{
				if (assigment2 == null || assigment2.GroupId == null)
				{
					return 0;
				}

				return -1;
			}

			if (assigment2 == null || assigment2.GroupId == null)
			{
				return 1;
			}

			return string.Compare(assigment1.GroupId, assigment2.GroupId, StringComparison.CurrentCulture);
		}

		/// <inheritdoc />
		protected override void RenameParentId(IHe7MetaGroupAssigment item, string newId)
		{
			item.MetaGroupId = newId;
		}

		/// <summary>
		/// Заполняет редактируемые элементы составом указанной группы.
		/// </summary>
		/// <param name="group">Группа.</param>
		public void InitializeEditableItemsForParent(IHe7MetaGroup group)
		{
			// The list is cleared before the initialize scope opens, so it ends up empty even when
			// group is null.
			EditableItems.Clear();
			using (BeginEditableItemsInitialize())
			{
				if (group == null)
				{
					EditableParentId = null;
					return;
				}

				// The group's ID becomes the parent that IsItemBelongToParent compares items
				// against.
				EditableParentId = group.ID;
				foreach (IHe7MetaGroupAssigment assigment in SelectItemsCorrespondingToParentId(group.ID))
				{
					EditableItems.Add(assigment);
				}
			}
		}
	}
}
