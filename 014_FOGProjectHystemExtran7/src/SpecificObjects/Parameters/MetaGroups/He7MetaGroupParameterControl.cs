/*
 * Edits meta groups: a list box with add, delete, rename and copy buttons picks the current meta
 * group, a text box edits its Comments, and a grid shows its group assignments. The constructor
 * wires the assignments strategy to the grid column and the list mediator to the list controls.
 * OnLoad initializes both once a dataset exists. After that, every item or property change
 * reported by the mediator reaches UpdateGroupList, which refreshes the grid. Grid selection is
 * forwarded as GroupsSelected only after StartEventListening, and the two map buttons raise
 * GroupsSelectedForMapSelection.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem.Containers;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.DataGrid;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects.Row;
using FOG.Project.SpecificObjects.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.MetaGroups
{
    public partial class He7MetaGroupParameterControl : FogParameterControl, IFogParameterControlHelpCode, IEventsBindingSwitchable
    {
        public delegate void GroupSelectedEventHandler(object sender, GroupSelectionEventArgs e);

        /// <summary>
        /// Carries the group names passed to both selection events; the sequence can be empty.
        /// </summary>
        public class GroupSelectionEventArgs : EventArgs
        {
            public GroupSelectionEventArgs( IEnumerable<string> groups )
            {
                Groups = groups;
            }

            public IEnumerable<string> Groups { get; }
        }

        /// <summary>
        /// Forwards the base mediator's item and property change notifications to the owning
        /// control, so the assignments grid follows the current meta group.
        /// </summary>
        private class He7MetaGroupsDialogMediator : FogParametersListToControlMediator<IHe7MetaGroup>
        {
            private readonly He7MetaGroupParameterControl m_parent;

            public He7MetaGroupsDialogMediator(He7MetaGroupParameterControl parent)
            {
                m_parent = parent;
            }

            protected override void OnItemChanged(object sender, EventArgs e)
            {
                // The base handling runs before the parent refreshes its grid.
                base.OnItemChanged(sender, e);
                m_parent.OnItemChanged();
            }

            protected override void OnItemPropertyChanged(object sender, EventArgs e)
            {
                base.OnItemPropertyChanged(sender, e);
                m_parent.OnItemPropertyChanged();
            }
        }

        #region Fields
        private readonly He7MetaGroupsDialogMediator m_mediator;
        private readonly MetaGroupAssignmentsStrategy m_assignmentsStrategy;

        /// <summary>
        /// Starts true so grid selection changes made while loading are not forwarded; only
        /// StartEventListening, or SwitchEventsOn after it, clears it.
        /// </summary>
        private bool m_ignoreEvents = true;
        /// <summary>
        /// Records that StartEventListening was called; until then SwitchEventsOn and
        /// SwitchEventsOff change nothing.
        /// </summary>
        private bool m_isEventListening;

        #endregion

        /// <summary>
        /// Raised from the grid's SelectionChanged while events are not ignored.
        /// </summary>
        public event GroupSelectedEventHandler GroupsSelected;
        /// <summary>
        /// Raised by the two map buttons, independent of m_ignoreEvents.
        /// </summary>
        public event GroupSelectedEventHandler GroupsSelectedForMapSelection;

        public He7MetaGroupParameterControl()
        {
            InitializeComponent();
            // Each grid row shows its assignment's GroupId in colGroupName.
            m_assignmentsStrategy = new MetaGroupAssignmentsStrategy(dgvGoups, this);
            m_assignmentsStrategy.BindToColumn(
                colGroupName,
                listItem => listItem.GroupId,
                new FogSpecialObjectTableStringColumn());

            // The mediator drives the list box and the four toolbar buttons, asking for new names
            // with the INPUT_NEW_ITEM_NAME text.
            m_mediator = new He7MetaGroupsDialogMediator(this)
            {
                ListMediator = new DatasetItemListMediator<IHe7MetaGroup>
                {
                    AddButton = btnAdd,
                    DeleteButton = btnDelete,
                    RenameButton = btnRename,
                    CopyButton = btnCopy,
                    ItemsList = lbItems,
                    NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7MetaGroup>
                    {
                        NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME,
                    }
                }
            };

            var itemControlsMediator = new FogDataItemControlMediator<IHe7MetaGroup>();
            m_mediator.ItemControlsMediator = itemControlsMediator;
            // The description box reads the current item's Comments and writes its text back to
            // Comments.
            itemControlsMediator.BindTextBoxToProperty(
                txtDescription,
                (textbox, item) => { textbox.Text = item.Comments; },
                (toTextbox, item) => { item.Comments = toTextbox.Text; }
            );
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // Without a dataset the control stays uninitialized, and the grid selection
                // handler is never attached.
                if (Dataset == null)
                    return;

                // The strategy is set up before the mediator, whose change callbacks push
                // CurrentItem into the strategy.
                m_assignmentsStrategy.ParameterSet = ParameterSet;
                m_assignmentsStrategy.Initialize();

                m_mediator.DefaultItemId = DefaultItemId;
                m_mediator.Dataset = Dataset;
                m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
                m_mediator.Initialize();

                // Attached last, so rows filled during initialization do not raise selection
                // callbacks.
                dgvGoups.SelectionChanged += OnGroupSelectionChanged;
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        private void OnGroupSelectionChanged(object sender, EventArgs e)
        {
            if (m_ignoreEvents)
                return;

            var eventArgs = new GroupSelectionEventArgs(GetSelectedGroups());
            GroupsSelected?.Invoke(this, eventArgs);
        }

        public IBelnoTra Extension { get; set; }
        public FogHelpCodes HelpCode => FogHelpCodes.Unknown;

        private void RemoveSelectedGroupsFromMetagroup()
        {
            var selectedItems = m_assignmentsStrategy.SelectedItems;
            m_assignmentsStrategy.Remove(selectedItems.ToArray());
        }

        public void AddGroups( HashSet<string> groupNames )
            => m_assignmentsStrategy.AddGroups( groupNames );

        /// <summary>
        /// Null when ParameterSet is null or its Dataset is null; the explicit cast still throws
        /// for a parameter set of another type.
        /// </summary>
        private IFogUniqueIdRowProviderDataset<IHe7MetaGroup> Dataset => ((IHe7MetaGroupParameterSet) ParameterSet)?.Dataset;

        private void OnItemChanged()
        {
            UpdateGroupList();
        }

        private void OnItemPropertyChanged()
        {
            UpdateGroupList();
        }

        /// <summary>
        /// Both change callbacks end here: the mediator's current item is handed to the strategy
        /// and the grid is reloaded.
        /// </summary>
        private void UpdateGroupList()
        {
            m_assignmentsStrategy.CurrentItem = m_mediator.CurrentItem;
            m_assignmentsStrategy.UpdateValues();
        }

        private void btnSelectMetaGroupOnMap_Click( object sender, EventArgs e )
        {
            try
            {
                InvokeMapSelectionEventForSelectedMetaGroups();
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        private void btnSelectGroupsInMap_Click(object sender, EventArgs e)
        {
            try
            {
                InvokeMapSelectionEventForSelectedGroups();
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Collects the GroupId of every non-deleted assignment whose MetaGroupId is selected, in a
        /// set, so a group shared by meta groups appears once. Example: selected A and B with
        /// assignments A-&gt;g1, B-&gt;g1, B-&gt;g2 gives {g1, g2}.
        /// </summary>
        private void InvokeMapSelectionEventForSelectedMetaGroups()
        {
            HashSet<string> groupNames = new HashSet<string>();
            var metaGroups = SelectedMetaGroups;

            foreach (var assignment in ((IHe7MetaGroupParameterSet)ParameterSet).AssignmentDataset.Items
                .WithoutDeletedItems())
            {
                if (metaGroups.Contains(assignment.MetaGroupId))
                    groupNames.TryAdd(assignment.GroupId);
            }

            GroupsSelectedForMapSelection?.Invoke(this, new GroupSelectionEventArgs(groupNames));
        }

        private void InvokeMapSelectionEventForSelectedGroups()
        {
            GroupsSelectedForMapSelection?.Invoke(this, new GroupSelectionEventArgs(GetSelectedGroups()));
        }

        /// <summary>
        /// A current item wins as a single id; otherwise the ids of all list box selections are
        /// used, and with none the set is empty.
        /// </summary>
        private HashSet<string> SelectedMetaGroups
        {
            get
            {
                if( m_mediator.CurrentItem != null )
                    return new HashSet<string>() { m_mediator.CurrentItem.ID };

                if( lbItems.SelectedItems.Count < 1 )
                    return new HashSet<string>();

                var selItems = lbItems.SelectedItems;
                var selIds = new HashSet<string>();
                foreach( IHe7MetaGroup item in selItems )
                {
                    var id = item.ID;
                    selIds.Add( id );
                }

                return selIds;
            }
        }

        /// <summary>
        /// Removes duplicate GroupIds while keeping first-seen order, e.g. selected rows g2, g1, g2
        /// yield g2, g1.
        /// </summary>
        private IEnumerable<string> GetSelectedGroups()
        {
            var names = new HashSet<string>();
            var selected = new List<string>();
            var itemsWithoutDuplicates = m_assignmentsStrategy.SelectedItems;

            foreach (var item in itemsWithoutDuplicates)
            {
                if (names.Add(item.GroupId))
                    selected.Add(item.GroupId);
            }

            return selected;
        }

        /// <summary>
        /// Enables forwarding of grid selection and marks the control as listening, which
        /// SwitchEventsOn and SwitchEventsOff require.
        /// </summary>
        public void StartEventListening()
        {
            m_isEventListening = true;
            m_ignoreEvents = false;
        }

        /// <summary>
        /// Gets called when the form is historized and the history is activated again.
        /// </summary>
        public void SwitchEventsOn()
        {
            if (m_isEventListening)
                m_ignoreEvents = false;
        }

        /// <summary>
        /// Gets called when the form is historized and the history is deactivated.
        /// </summary>
        public void SwitchEventsOff()
        {
            if (m_isEventListening)
                m_ignoreEvents = true;
        }

        /// <summary>
        /// Keeps the grid selection only if exactly one row is selected and its GroupId equals
        /// groupName. Example: two selected rows are cleared at the count check; one row with a
        /// different name is cleared at the final check.
        /// </summary>
        public void ClearGroupSelectionIfNotEqualToGroup( string groupName )
        {
            if (!m_assignmentsStrategy.SelectedItems.Any())
                return;

            // if more than one is selected clear selection
            if (m_assignmentsStrategy.SelectedItems.Count() > 1)
                dgvGoups.ClearSelection();

            // if single selected and selected item does not match request clear selection
            var selectedItem = m_assignmentsStrategy.SelectedItems.FirstOrDefault();

            if (selectedItem == null || selectedItem.GroupId != groupName)
                dgvGoups.ClearSelection();
        }

        /// <summary>
        /// Renaming is passed straight to the assignments strategy.
        /// </summary>
        public void RenameGroupAssignments(string oldGroupName, string newGroupName)
            => m_assignmentsStrategy.RenameGroup(oldGroupName, newGroupName);

        /// <summary>
        /// Removes the assignments of all given groups through the strategy.
        /// </summary>
        public void DeleteGroupAssignmentsForGroups(HashSet<string> deletedGroupNames)
            => m_assignmentsStrategy.DeleteAssignmentsForGroup(deletedGroupNames);

        /// <summary>
        /// Removes every grid-selected assignment from the current meta group.
        /// </summary>
        private void btnDeleteGroupAssignment_Click(object sender, EventArgs e)
        {
            RemoveSelectedGroupsFromMetagroup();
        }
    }
}
