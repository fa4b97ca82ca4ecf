/*
 * Dialog that creates a new topology rule or edits an existing one. The topology constructor fills
 * the rule-type combo from RuleTypesInfo and builds a two-level tree of default groups with
 * feature-class leaves. SetRuleBeingEdited loads an existing rule into these controls and locks
 * its type, so it is called after construction. The OK button's state follows the name and type as
 * they change, and the name is checked against the topology's rules without regard to case. On OK,
 * GetOrCreateRule writes the form's values into the edited or a new rule and exposes it through
 * Rule.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Topology.Rules;

namespace FOG.Project.Topology.Controls
{
    public partial class FogCatchmentTopologyRuleDialog : StandardApplicationDialog
    {
        private readonly IFogTopology m_topology;

        public FogCatchmentTopologyRuleDialog()
        {
            InitializeComponent();
            // This overrides the designer's lower bound of -1000000, so the area cannot be
            // negative; new rules start with an area of 5.
            numArea.Min = 0d;
            numArea.Value = 5d;
            DialogHelpCode = FogHelpCodes.TopologyRuleDialog;
        }

        /// <summary>
        /// With the parameterless constructor m_topology stays null, and the name validation then
        /// skips its duplicate check.
        /// </summary>
        public FogCatchmentTopologyRuleDialog(IFogTopology topology) : this()
        {
            m_topology = topology;

            cmbRuleTypes.DataSource = m_topology.RuleTypesInfo.Select(ruleTypeDescription => ruleTypeDescription).ToArray();
            cmbRuleTypes.DisplayMember = "Name";
            cmbRuleTypes.ValueMember = "Type";
            
            // The handler is called once by hand before it is subscribed, so the description, area
            // field and OK state match the first item. It reads the selected item's Type directly,
            // so the rule-type list needs at least one entry.
            cmbRuleTypes_SelectedIndexChanged(cmbRuleTypes, EventArgs.Empty);
            cmbRuleTypes.SelectedIndexChanged += cmbRuleTypes_SelectedIndexChanged;

            FillTopologyGroupsTree();
        }

        /// <summary>
        /// Each child node's Tag holds the feature class itself, which lets SelectedFeatureClasses
        /// and SetRuleBeingEdited match classes by reference. BeginUpdate and EndUpdate hold off
        /// repainting while the nodes are added.
        /// </summary>
        private void FillTopologyGroupsTree()
        {
            trvFeatureClasses.BeginUpdate();
            foreach (var group in m_topology.GetDefaultTopologyGroups())
            {
                TreeNode node = new TreeNode(group.Name);
                foreach (var featureClass in group.Classes)
                {
                    TreeNode childNode = new TreeNode
                    {
                        Text = FogTopologyFeatureClass.GetFeatureClassName(featureClass),
                        Tag = featureClass
                    };
                    node.Nodes.Add(childNode);
                }
                trvFeatureClasses.Nodes.Add(node);
                node.Expand();
            }
            trvFeatureClasses.EndUpdate();
        }

        private void CheckOkButtonEnableState()
        {
            // TextLength counts untrimmed text while RuleName trims it, so a name of two spaces
            // gives TextLength 2 here.
            btnOK.Enabled = txtRuleName.TextLength > 0 && RuleType != FogTopologyRuleType.None;
        }

        private IFogTopologyRule RuleToEdit { get; set; }

        public IFogTopologyRule Rule { get; private set; }

        private IFogTopologyRule GetOrCreateRule()
        {
            if (RuleTypeInfo == null)
            {
                return null;
            }

            // When editing, the passed-in rule object itself is changed rather than copied;
            // otherwise the selected type info creates a new rule. A result that is not a
            // FogTopologyRule gives null.
            FogTopologyRule rule = RuleToEdit != null ? (FogTopologyRule) RuleToEdit : RuleTypeInfo.CreateRule() as FogTopologyRule;

            if (rule == null)
            {
                return null;
            }

            rule.Name = RuleName;
            rule.Type = RuleType;
            // Null tags are dropped. Each class is wrapped and marked editable only when its
            // workspace is the same object as the topology structure's workspace.
            rule.Classes = SelectedFeatureClasses.Where(featureClass => featureClass != null).Select<ESRI.ArcGIS.Geodatabase.IFeatureClass, IFogTopologyFeatureClass>(featureClass => new FogTopologyFeatureClass
            {
                FeatureClass = featureClass,
                IsEditable = IsInFogWorkspace(featureClass)
            }).ToArray();
            if (rule is IFogTopologyGapRule)
            {
                // Area is null unless the type is AreaNoGaps, so in that case a gap rule keeps the
                // area it already had.
                if (this.Area.HasValue) ((IFogTopologyGapRule) rule).Area = this.Area.Value;
            }

            return rule;
        }

        private bool IsInFogWorkspace(ESRI.ArcGIS.Geodatabase.IFeatureClass featureClass)
        {
            // The cast requires the topology's Structure to be an IFogDbContext.
            return GdbUtils.GetWorkspaceByFeatureClass(featureClass) == ((IFogDbContext) m_topology.Structure).Workspace;
        }

        public void SetRuleBeingEdited(IFogTopologyRule rule)
        {
            RuleToEdit = rule;

            txtRuleName.Text = rule.Name ?? string.Empty;
            // An undefined enum value leaves the combo on whatever it had selected.
            if (Enum.IsDefined(typeof (FogTopologyRuleType), rule.Type))
            {
                cmbRuleTypes.SelectedValue = rule.Type;
            }
            if (rule is IFogTopologyGapRule)
            {
                numArea.Value = ((IFogTopologyGapRule)rule).Area;
            }

            if (rule.TopologyFeatureClasses != null)
            {
                foreach (var topologyFeatureClass in rule.TopologyFeatureClasses)
                {
                    if (topologyFeatureClass.FeatureClass != null)
                    {
                        // The rule's classes are matched to tree leaves by object reference, so
                        // only classes from the default topology groups get checked.
                        foreach (TreeNode node in trvFeatureClasses.Nodes)
                        {
                            foreach (TreeNode childNode in node.Nodes)
                            {
                                if (childNode.Tag == topologyFeatureClass.FeatureClass)
                                {
                                    childNode.Checked = true;
                                }
                            }
                        }
                    }
                }
            }
            foreach (TreeNode rootNode in trvFeatureClasses.Nodes)
            {
                if (rootNode.Nodes.Count > 0)
                {
                    // A group is checked only when every one of its classes is; one unchecked
                    // class leaves the root unchecked.
                    bool checkRoot = rootNode.Nodes.OfType<TreeNode>().All(childNode => childNode.Checked);
                    if (checkRoot)
                    {
                        rootNode.Checked = true;
                    }
                }
            }
            cmbRuleTypes.Enabled = false; // do not allow change rule type
        }


        private string RuleName
        {
            // Because of the trim, " A " and "a" count as the same name in the duplicate check.
            get { return txtRuleName.Text.Trim(); }
        }

        private IFogTopologyRuleTypeInfo RuleTypeInfo
        {
            get { return (IFogTopologyRuleTypeInfo) cmbRuleTypes.SelectedItem; }
        }

        private FogTopologyRuleType RuleType
        {
            get { return ((IFogTopologyRuleTypeInfo)cmbRuleTypes.SelectedItem).Type; }
        }

        private ESRI.ArcGIS.Geodatabase.IFeatureClass[] SelectedFeatureClasses
        {
            get
            {
                // Only leaf nodes are read, so check marks on group roots are ignored; tags that
                // are not feature classes are filtered out.
                return 
                    trvFeatureClasses.Nodes.OfType<TreeNode>()
                    .SelectMany(node => node.Nodes.OfType<TreeNode>(), (node, childNode) => new {node, childNode})
                    .Where(b => b.childNode.Checked)
                    .Select(b => b.childNode.Tag)
                    .OfType<ESRI.ArcGIS.Geodatabase.IFeatureClass>()
                    .ToArray();
            }
        }

        private double? Area
        {
            get
            {
                // Every type other than AreaNoGaps yields null, so a value left in the disabled
                // area field is not used.
                return RuleType != FogTopologyRuleType.AreaNoGaps ? null : (double?) numArea.DoubleValue;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Clearing Rule at each load means a reused dialog returns null unless OK is pressed
            // again.
            Rule = null;

            // For a modeless dialog, KeyPreview lets the form see Escape in OnKeyDown before the
            // focused control does.
            if (!Modal)
            {
                if (((FormBorderStyle == FormBorderStyle.Sizable) || (FormBorderStyle == FormBorderStyle.SizableToolWindow)))
                {
                    SizeGripStyle = SizeGripStyle.Show;
                }
                KeyPreview = true;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
			
            // A modal dialog already maps Escape to CancelButton, so only the modeless case
            // simulates the cancel click.
            if (!e.Handled && !Modal && (e.KeyCode == Keys.Escape))
            {
                btnCancel.PerformClick();
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void cmbRuleTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            IFogTopologyRuleTypeInfo item = (IFogTopologyRuleTypeInfo)cmbRuleTypes.SelectedItem;
            
            lblArea.Enabled = numArea.Enabled = item.Type == FogTopologyRuleType.AreaNoGaps;

            txtDescription.Text = item.Description;

            trvFeatureClasses.Enabled = item.Type != FogTopologyRuleType.None;
            
            CheckOkButtonEnableState();
        }

        private void txtRuleName_TextChanged(object sender, EventArgs e)
        {
            CheckOkButtonEnableState();
        }

        private void txtRuleName_Validating(object sender, CancelEventArgs e)
        {
            if (m_topology != null)
            {
                var newRuleName = RuleName;
                // An edited rule may keep its own name in any case. Any other case-insensitive
                // match in AllRules cancels validation, which keeps focus in the name box, and
                // shows a warning.
                if (RuleToEdit != null && string.Equals(RuleToEdit.Name, newRuleName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return;
                }

                bool exists = m_topology.AllRules.Any(rule => string.Equals(rule.Name, newRuleName, StringComparison.CurrentCultureIgnoreCase));


                if (exists)
                {
                    e.Cancel = true;
                    CommonUtils.ShowWarningMessage(this, Resources.ITEM_EXISTS);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // The rule is built only on OK; Cancel, which skips validation, leaves Rule null.
            Rule = GetOrCreateRule();
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void TreeNodeAfterCheck(object sender, TreeViewEventArgs e)
        {
            // Checking or unchecking a group sets all its classes to match; changing a class does
            // not update its group's check mark.
            if (e.Node.Nodes.Count > 0)
            {
                foreach (TreeNode childNode in e.Node.Nodes)
                {
                    childNode.Checked = e.Node.Checked;
                }
            }
        }
    }
}
