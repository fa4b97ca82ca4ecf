using System;
using System.Collections;
using System.Linq;
using FOG.Common.Controls;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.SystemUI;
using HelpCodes = FOG.Interfaces.FogHelpCodes;

namespace FOG.Project.Topology.Controls
{
    public partial class FogCatchmentTopologyCheckingDialog : StandardApplicationDialog
    {
        #region Private Member Variables

        private readonly IFogProject m_project;

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves m_project null. OnLoad dereferences it, so a usable dialog needs the project
        /// overload.
        /// </summary>
        public FogCatchmentTopologyCheckingDialog()
        {
            InitializeComponent();

            // Create an instance of a ListView column sorter and assign it 
            // to the ListView control.
            ltvRules.ListViewItemSorter = new ListViewColumnSorter();

            // set help code
            DialogHelpCode = HelpCodes.TopologyErrorCheckingDialog;
        }

        public FogCatchmentTopologyCheckingDialog(IFogProject project)
            : this()
        {
            m_project = project;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Read by the caller after the dialog closes with OK, to limit the check to the current
        /// map extent.
        /// </summary>
        public bool UseCurrentExtent => chbUseCurrentExtent.Checked;

        #endregion

        #region Overridden Member Functions

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Load the topology rules
            InitializeRuleView();
            // Runs after the list is filled, so edit and remove start disabled while nothing is
            // selected.
            UpdateControls();
        }

        #endregion

        #region Events

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        #endregion

        #region Private Member Functions

        private void InitializeRuleView()
        {
            // Only valid rule types that have at least one rule get a group. Types are ordered by
            // name, and rules by name within each type. For example, valid type A with two rules,
            // valid type B with none and invalid type C give one group, A, with its two rules.
            // Rules whose type is invalid or unknown never appear, so checkboxes cannot change
            // them.
            var rules = m_project.Structure.Topology.RuleTypesInfo
                .Where(ruleDesc => ruleDesc.IsValid)
                .OrderBy(ruleDesc => ruleDesc.Name)
                .GroupJoin(
                    m_project.Structure.Topology.AllRules,
                    ruleDesc => ruleDesc.Type,
                    rule => rule.Type,
                    (ruleDesc, guiRules) => new
                    {
                        ruleDesc,
                        guiRules
                    })
                .Where(b => b.guiRules.Any())
                .Select(b => new
                {
                    GuiName = b.ruleDesc.Name,
                    b.ruleDesc.Description,
                    Rules = from rule2 in b.guiRules
                            orderby rule2.Name
                            select rule2
                });

            // Suspends repainting while the list is cleared and refilled, so it is drawn once at
            // EndUpdate.
            ltvRules.BeginUpdate();

            // Clear the list view items
            ltvRules.Items.Clear();
            // Clear the groups
            ltvRules.Groups.Clear();

            // Add a group for each rule type
            foreach (var rule in rules)
            {
                // Create a group
                var groupView = new System.Windows.Forms.ListViewGroup { Header = rule.GuiName, HeaderAlignment = System.Windows.Forms.HorizontalAlignment.Left };
                ltvRules.Groups.Add(groupView);

                // get all rules of the current type and create corresponding list item
                foreach (var ruleView in rule.Rules)
                {
                    var item = new System.Windows.Forms.ListViewItem
                    {
                        Checked = ruleView.Active,
                        Text = ruleView.Name,
                        Tag = ruleView,
                        Group = groupView
                    };
                    // Sub-items must follow the column order: name (index 0, the item text), rule
                    // type (1), feature classes (2). ListViewColumnSorter reads
                    // SubItems[SortColumn] by these indexes.
                    item.SubItems.Add(rule.GuiName);

                    var featureClasses = FogTopologyFeatureClass.GetFeatureClassNamesAsList(ruleView.TopologyFeatureClasses);

                    item.SubItems.Add(featureClasses);

                    ltvRules.Items.Add(item);
                }
            }

            ltvRules.EndUpdate();
            // Resizes the columns after EndUpdate so the widths reflect the final contents.
            ltvRules.AutoResizeColumns(System.Windows.Forms.ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        private void ForEach(Action<System.Windows.Forms.ListViewItem> action)
        {
            foreach (System.Windows.Forms.ListViewItem item in ltvRules.Items)
            {
                action(item);
            }
        }

        private void UpdateControls()
        {
            btnRemoveRules.Enabled = ltvRules.SelectedItems.Count > 0;
            btnEditRule.Enabled = ltvRules.SelectedItems.Count == 1;
            // Each selection change also copies every checkbox state into its rule's Active flag.
            UpdateRulesFromControl();
        }

        private void selectionModificationControl_SelectAllClick(object sender, EventArgs e)
        {
            ForEach(item => item.Checked = true);
        }

        private void selectionModificationControl_SelectNoneClick(object sender, EventArgs e)
        {
            ForEach(item => item.Checked = false);
        }

        private void selectionModificationControl_SelectInvertClick(object sender, EventArgs e)
        {
            ForEach(item => item.Checked = !item.Checked);
        }

        private void UpdateRulesFromControl()
        {
            foreach (System.Windows.Forms.ListViewItem item in ltvRules.Items)
            {
                // Items whose Tag is not a rule are skipped.
                if (item.Tag is IFogTopologyRule rule)
                {
                    rule.Active = item.Checked;
                }
            }
        }

        private void RuleActiveStateChanged(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
        {
            if (e.Item.Tag is IFogTopologyRule rule)
            {
                rule.Active = e.Item.Checked;
            }
        }

        private void SelectedRulesChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void ltvRules_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (!(ltvRules.ListViewItemSorter is ListViewColumnSorter sorter))
            {
                // Sorting applies only while the sorter set in the constructor is still attached.
                return;
            }

            if (e.Column == sorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                sorter.Order = sorter.Order == System.Windows.Forms.SortOrder.Ascending ?
                    System.Windows.Forms.SortOrder.Descending : System.Windows.Forms.SortOrder.Ascending;
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                sorter.SortColumn = e.Column;
                // A newly chosen column always starts ascending. Only a repeated click on the same
                // column toggles the direction.
                sorter.Order = System.Windows.Forms.SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            ltvRules.Sort();
        }

        private void AddRuleClick(object sender, EventArgs e)
        {
            using (var ruleDialog = new FogCatchmentTopologyRuleDialog(m_project.Structure.Topology))
            {
                if (ruleDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // get all rules and add to rule management
                    IFogTopologyRule topologyRule = ruleDialog.Rule;
                    // A dialog that returns OK without a rule changes nothing.
                    if (topologyRule != null)
                    {
                        // add to rules management instance
                        m_project.Structure.Topology.AddRule(topologyRule);

                        // update the control
                        UpdateRulesFromControl();
                        // Checkbox states are written back to the rules before the rebuild,
                        // because the rebuild sets Checked from rule.Active.
                        InitializeRuleView();

                        ForEach(item =>
                        {
                            // Matches by reference, so the new rule is reselected only if the list
                            // holds that same object.
                            if (item.Tag == topologyRule)
                                item.Selected = true;
                        });
                    }
                }
            }
        }

        private void EditRuleClick(object sender, EventArgs e)
        {
            // get the rule to edit
            var rule = ltvRules.SelectedItems[0].Tag as IFogTopologyRule;
            // The edit button is enabled only when exactly one item is selected, so index 0 is
            // that item.
            if (rule == null) return;

            using (var ruleDialog = new FogCatchmentTopologyRuleDialog(m_project.Structure.Topology))
            {
                // set the rule being edited
                ruleDialog.SetRuleBeingEdited(rule);

                if (ruleDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // update the control
                    UpdateRulesFromControl();
                    InitializeRuleView();

                    ForEach(item =>
                    {
                        // Reselects the edited rule by reference after the list is rebuilt.
                        if (item.Tag == rule)
                            item.Selected = true;
                    });
                }
            }
        }

        private void RemoveRuleClick(object sender, EventArgs e)
        {
            ltvRules.BeginUpdate();

            // enumerate through all selected items
            foreach (System.Windows.Forms.ListViewItem item in ltvRules.SelectedItems)
            {
                // remove from rule management
                m_project.Structure.Topology.RemoveRule(item.Tag as IFogTopologyRule);

                // remove from rule view
                item.Remove();
            }

            ltvRules.EndUpdate();

            UpdateControls();
        }

        #endregion

        #region Nested

        /// <summary>
        /// This class is an implementation of the 'IComparer' interface.
        /// </summary>
        private sealed class ListViewColumnSorter : System.Collections.IComparer
        {
            private readonly CaseInsensitiveComparer m_objectCompare;

            public ListViewColumnSorter()
            {
                // Initialize the CaseInsensitiveComparer object
                m_objectCompare = new System.Collections.CaseInsensitiveComparer();
            }

            /// <summary>
            /// Compares the text of the sub-item at SortColumn without regard to case.
            /// </summary>
            public int Compare(object x, object y)
            {
                // Cast the objects to be compared to ListViewItem objects
                var listviewX = (System.Windows.Forms.ListViewItem)x;
                // The ListView passes only its own items here, so the casts hold.
                var listviewY = (System.Windows.Forms.ListViewItem)y;

                // Compare the two items
                int compareResult = m_objectCompare.Compare(
                    listviewX.SubItems[SortColumn].Text,
                    listviewY.SubItems[SortColumn].Text);

                // Calculate correct return value based on object comparison
                if (Order == System.Windows.Forms.SortOrder.Ascending)
                {
                    // Ascending sort is selected, return typical result of compare operation
                    return compareResult;
                }
                // Until a column is clicked, Order is SortOrder.None, the enum default. Every pair
                // then compares equal, and the name order from InitializeRuleView stays.
                if (Order == System.Windows.Forms.SortOrder.Descending)
                {
                    // Descending sort is selected, return negative result of compare operation
                    return (-compareResult);
                }
                // Return '0' to indicate they are equal
                return 0;
            }

            /// <summary>
            /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
            /// </summary>
            public int SortColumn { get; set; }

            /// <summary>
            /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
            /// </summary>
            public System.Windows.Forms.SortOrder Order { get; set; }
        }
        #endregion
    }
}
