using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.Objects.Row;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.Parameters.MetaGroupAssignments;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.MetaGroups
{
	/// <summary>
	/// Стратегия для грида "Состав группы".
	/// </summary>
	internal class MetaGroupAssignmentsStrategy : SimpleRowProvidersGridStrategy<IHe7MetaGroupAssigment>
	{
		/// <summary>
		/// Control whose event handlers are switched off while UpdateValues swaps the grid's data
		/// source.
		/// </summary>
		private readonly IEventsBindingSwitchable m_parent;

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="MetaGroupAssignmentsStrategy"/>.
		/// </summary>
		/// <param name="dataGrid">Грид.</param>
		/// <param name="parent">Родительский контрол.</param>
		public MetaGroupAssignmentsStrategy(DataGridView dataGrid, IEventsBindingSwitchable parent)
		{
			DataGrid = dataGrid;
			// After every binding the current cell and selection are cleared, so a rebound grid
			// never opens with a row already selected.
			DataGrid.DataBindingComplete += OnDataBindingComplete;
			UniquenessChecker = new NewItemUniquenessChecker();
			m_parent = parent;
		}

		/// <summary>
		/// Финализатор.
		/// </summary>
		~MetaGroupAssignmentsStrategy()
		{
			DataGrid.DataBindingComplete -= OnDataBindingComplete;
		}

		/// <summary>
		/// Набор параметров.
		/// </summary>
		public IFogParameterSet ParameterSet { get; set; }

		/// <summary>
		/// ParameterSet must be an IHe7MetaGroupParameterSet, or the cast throws
		/// InvalidCastException.
		/// </summary>
		private He7MetaGroupAssignmentDataset AssignmentDataset => ((IHe7MetaGroupParameterSet)ParameterSet).AssignmentDataset as He7MetaGroupAssignmentDataset;

		/// <inheritdoc cref="SimpleRowProvidersGridStrategy{TRowProvider}.CreateCopy" />
		protected override IHe7MetaGroupAssigment CreateCopy(IHe7MetaGroupAssigment item)
		{
			return new He7MetaGroupAssignment(item.Row);
		}

		/// <summary>
		/// Текущая группа.
		/// </summary>
		public IHe7MetaGroup CurrentItem { get; set; }

		/// <inheritdoc cref="SimpleRowProvidersGridStrategy{TRowProvider}.EditableItems" />
		protected override IFogRowProviderCollection<IHe7MetaGroupAssigment> EditableItems => AssignmentDataset.EditableItems;

		/// <inheritdoc cref="SimpleRowProvidersGridStrategy{TRowProvider}.CreateNewItem" />
		protected override IHe7MetaGroupAssigment CreateNewItem()
		{
			return AssignmentDataset.CreateNewItem();
		}

		/// <inheritdoc cref="GridStrategy.UpdateValues" />
		public override void UpdateValues()
		{
			// Events stay off from the detach until the new source is bound, so the parent does
			// not react to the grid's in-between state.
			m_parent.SwitchEventsOff();
			// The grid is detached first so it does not read the editable list while that list is
			// reconciled and refilled.
			DataGrid.DataSource = null;
			// This reconcile step must come before the refill, because the refill clears the
			// editable list.
			AssignmentDataset.ReconcileEditableItems();
			AssignmentDataset.InitializeEditableItemsForParent(CurrentItem);

			DataGrid.CurrentCell = null;
			AssignNewDataSource();
			m_parent.SwitchEventsOn();
			((NewItemUniquenessChecker)UniquenessChecker).UpdateLists(AssignmentDataset.EditableItems);
		}

		/// <summary>
		/// Добавляет к текущей группе новые входящие в неё группы.
		/// </summary>
		/// <param name="groups">Набор добавляемых групп.</param>
		public void AddGroups(HashSet<string> groups)
		{
			// Without a selected collection, the new entries would have no MetaGroupId.
			if (CurrentItem == null)
			{
				throw new FogValidationException(Resources.NO_GROUP_COLLECTION_IS_SELECTED);
			}

			// The HashSet passes each name once, so one call adds a group at most once. Groups
			// already in the collection are not filtered out here.
			foreach (string groupName in groups)
			{
				IHe7MetaGroupAssigment assigment = CreateNewItem();
				assigment.GroupId = groupName;
				assigment.MetaGroupId = CurrentItem.ID;
				Add(assigment);
			}

			UpdateValues();
		}

		/// <summary>
		/// Переименовывает группу.
		/// </summary>
		/// <param name="oldName">Старое имя.</param>
		/// <param name="newName">Новое имя.</param>
		public void RenameGroup(string oldName, string newName)
		{
			// Both the editable copies and the stored items are renamed, so the next reconcile
			// sees the same name in both.
			IEnumerable<IHe7MetaGroupAssigment> assigments = AssignmentDataset.EditableItems.Where(item => item.GroupId == oldName);
			foreach (IHe7MetaGroupAssigment assigment in assigments)
			{
				assigment.GroupId = newName;
			}

			assigments = AssignmentDataset.Items.Where(item => item.GroupId == oldName);
			foreach (IHe7MetaGroupAssigment assigment in assigments)
			{
				assigment.GroupId = newName;
			}

			((NewItemUniquenessChecker)UniquenessChecker).UpdateLists(AssignmentDataset.EditableItems);
			// This rebinds the grid and rebuilds the uniqueness list under the new name.
			UpdateValues();
		}

		/// <summary>
		/// Удаляет состав для множества групп.
		/// </summary>
		/// <param name="groupNames">Множество имён групп.</param>
		public void DeleteAssignmentsForGroup(HashSet<string> groupNames)
		{
			// The search runs over all stored items, so the groups are removed from every
			// collection. ToArray takes a snapshot before removal starts, so the source is not
			// changed while it is enumerated.
			IHe7MetaGroupAssigment[] assigments =
				AssignmentDataset.Items.Where(item => groupNames.Contains(item.GroupId)).ToArray();
			Remove(assigments);
			AssignmentDataset.Items.Remove(assigments);
		}

		/// <summary>
		/// Метод вызывается в ходе связывания данных в таблицу.
		/// </summary>
		private void OnDataBindingComplete(object sender, EventArgs args)
		{
			DataGrid.CurrentCell = null;
			DataGrid.ClearSelection();
		}

		/// <summary>
		/// Tracks the group names in the current collection so the same group cannot be added
		/// twice. Deleted items are left out when the list is rebuilt.
		/// </summary>
		private class NewItemUniquenessChecker : INewItemUniquenessChecker<IHe7MetaGroupAssigment>
		{
			private readonly HashSet<string> m_groupNames = new HashSet<string>();

			public bool IsUnique(IHe7MetaGroupAssigment item)
			{
				return !m_groupNames.Contains(item.GroupId);
			}

			public void UpdateLists(IEnumerable<IHe7MetaGroupAssigment> existingItems)
			{
				m_groupNames.Clear();

				foreach (IHe7MetaGroupAssigment item in existingItems.WithoutDeletedItems())
				{
					Add(item);
				}
			}

			public void Add(IHe7MetaGroupAssigment item)
			{
				m_groupNames.Add(item.GroupId);
			}

			public void Remove(IHe7MetaGroupAssigment item)
			{
				m_groupNames.Remove(item.GroupId);
			}
		}
	}
}
