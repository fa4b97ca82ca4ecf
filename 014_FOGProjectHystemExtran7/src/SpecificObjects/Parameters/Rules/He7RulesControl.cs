/*
 * A WinForms parameter page for editing a dataset of rules, each with a name, comment, content
 * text, integer priority and active flag. The constructor wires a list mediator (add, delete,
 * rename and copy buttons plus the item list) and an item mediator that copies each rule property
 * into its control and back. OnLoad then hands the mediator the dataset, default item id and id
 * length limit, and only after that calls Initialize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Rules {
    internal class He7RulesControl : FogParameterControl, IFogParameterControlHelpCode {
        private IContainer components;
        private TextBox txtComment;
        private FOGTextControl txtRuleId;
        private FogNumericControl numPriority;
        private Label lblPriority;
        private Label lblContent;
        private TextBox txtContent;
        private ImageList imageList;
        private ToolTip toolTip;
        private Panel pnlListToolbar;
        private Button btnRename;
        private Button btnDelete;
        private Button btnAdd;
        private ListBox lbItems;
        private GroupBox grbParameters;
        private Button btnCopy;
        private Label lblActive;
        private CheckBox chkActive;

        /// <summary>
        /// Shared by the constructor, which sets its list and item mediators, and by OnLoad and
        /// SelectDefaultItem, which supply data and trigger selection.
        /// </summary>
        private readonly FogParametersListToControlMediator<IHe7Rule> m_mediator = new FogParametersListToControlMediator<IHe7Rule>();

        public He7RulesControl() {
            InitializeComponent();

            // Bind Dataset List interface
            m_mediator.ListMediator = new DatasetItemListMediator<IHe7Rule> {
                AddButton = btnAdd,
                DeleteButton = btnDelete,
                RenameButton = btnRename,
                CopyButton = btnCopy,
                ItemsList = lbItems,
                NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7Rule> {
                    NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME
                }
            };
            // Bind control mediator
            FogDataItemControlMediator<IHe7Rule> mixtureControlMediator = new FogDataItemControlMediator<IHe7Rule>();
            m_mediator.ItemControlsMediator = mixtureControlMediator;
            // Bind element attributes
            mixtureControlMediator.BindTextBoxToProperty(
                txtRuleId,
                (textbox, item) => textbox.Text = item.Name,
                (textbox, item) => item.Name = textbox.Text);
            mixtureControlMediator.BindTextBoxToProperty(
                txtComment,
                (textbox, item) => textbox.Text = item.Comment,
                (textbox, item) => item.Comment = textbox.Text);
            mixtureControlMediator.BindTextBoxToProperty(
                txtContent,
                (textbox, item) => textbox.Text = item.Content,
                (textbox, item) => item.Content = textbox.Text);
            // Priority is nullable: the control starts with no value, and the cast turns an empty
            // control into a null priority rather than zero.
            mixtureControlMediator.BindNumericControlToProperty(
                numPriority,
                (numericControl, item) => numericControl.Value = item.Priority,
                (numericControl, item) => item.Priority = (int?)numericControl.Value);
            // A rule whose Active is null shows unchecked, and writing back always stores true or
            // false, so null becomes false once written.
            mixtureControlMediator.BindCheckBoxToProperty(
                chkActive,
                (checkbox, item) => chkActive.Checked = item.Active ?? false,
                (checkbox, item) => item.Active = chkActive.Checked);
        }

        /// <summary>
        /// Copies DefaultItemId again before selecting, so an id set after loading is the one used.
        /// </summary>
        protected override void SelectDefaultItem() {
            m_mediator.DefaultItemId = DefaultItemId;
            m_mediator.SelectDefaultItem();
        }

        /// <summary>
        /// Throws InvalidCastException if ParameterSet is not an IHe7RuleParameterSet; in OnLoad
        /// that is caught and shown as an error.
        /// </summary>
        private IFogUniqueIdRowProviderDataset<IHe7Rule> Dataset => ((IHe7RuleParameterSet) ParameterSet).Dataset;

        /// <summary>
        /// Dataset, default id and maximum id length must all be set before Initialize, which
        /// builds the list from them.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            try {
                base.OnLoad(e);
                m_mediator.DefaultItemId = DefaultItemId;
                m_mediator.Dataset = Dataset;
                m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
                m_mediator.Initialize();
            } catch (Exception ex) {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        public FogHelpCodes HelpCode => FogHelpCodes.ParameterRegeln;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The name box is read-only, so names change only through the rename button; the list is
        /// sorted and allows selecting several items.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            Label lblComment;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(He7RulesControl));
            this.txtComment = new TextBox();
            this.txtRuleId = new FOGTextControl(this.components);
            this.numPriority = new FogNumericControl(this.components);
            this.lblPriority = new Label();
            this.lblContent = new Label();
            this.txtContent = new TextBox();
            this.imageList = new ImageList(this.components);
            this.toolTip = new ToolTip(this.components);
            this.btnRename = new Button();
            this.btnDelete = new Button();
            this.btnAdd = new Button();
            this.btnCopy = new Button();
            this.pnlListToolbar = new Panel();
            this.lbItems = new ListBox();
            this.grbParameters = new GroupBox();
            this.lblActive = new Label();
            this.chkActive = new CheckBox();
            lblComment = new Label();
            Label lblName = new Label();
            this.pnlListToolbar.SuspendLayout();
            this.grbParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblComment
            // 
            resources.ApplyResources(lblComment, "lblComment");
            lblComment.Name = "lblComment";
            this.toolTip.SetToolTip(lblComment, resources.GetString("lblComment.ToolTip"));
            // 
            // lblName
            // 
            resources.ApplyResources(lblName, "lblName");
            lblName.Name = "lblName";
            this.toolTip.SetToolTip(lblName, resources.GetString("lblName.ToolTip"));
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.Name = "txtComment";
            this.toolTip.SetToolTip(this.txtComment, resources.GetString("txtComment.ToolTip"));
            // 
            // txtRuleId
            // 
            resources.ApplyResources(this.txtRuleId, "txtRuleId");
            this.txtRuleId.Editable = false;
            this.txtRuleId.Name = "txtRuleId";
            this.txtRuleId.ReadOnly = true;
            this.toolTip.SetToolTip(this.txtRuleId, resources.GetString("txtRuleId.ToolTip"));
            this.txtRuleId.Value = "";
            // 
            // numPriority
            // 
            resources.ApplyResources(this.numPriority, "numPriority");
            this.numPriority.DataType = FogNumericControl.NumericType.Integer;
            this.numPriority.Max = int.MaxValue;
            this.numPriority.Min = int.MinValue;
            this.numPriority.Name = "numPriority";
            this.numPriority.Precision = -1;
            this.toolTip.SetToolTip(this.numPriority, resources.GetString("numPriority.ToolTip"));
            this.numPriority.Value = null;
            // 
            // lblPriority
            // 
            resources.ApplyResources(this.lblPriority, "lblPriority");
            this.lblPriority.Name = "lblPriority";
            this.toolTip.SetToolTip(this.lblPriority, resources.GetString("lblPriority.ToolTip"));
            // 
            // lblContent
            // 
            resources.ApplyResources(this.lblContent, "lblContent");
            this.lblContent.Name = "lblContent";
            this.toolTip.SetToolTip(this.lblContent, resources.GetString("lblContent.ToolTip"));
            // 
            // txtContent
            // 
            this.txtContent.AcceptsReturn = true;
            this.txtContent.AcceptsTab = true;
            resources.ApplyResources(this.txtContent, "txtContent");
            this.txtContent.Name = "txtContent";
            this.toolTip.SetToolTip(this.txtContent, resources.GetString("txtContent.ToolTip"));
            // 
            // imageList
            // 
            this.imageList.ImageStream = (ImageListStreamer) resources.GetObject("imageList.ImageStream");
            this.imageList.TransparentColor = Color.FromArgb(212, 208, 200);
            this.imageList.Images.SetKeyName(0, "add.bmp");
            this.imageList.Images.SetKeyName(1, "delete.bmp");
            this.imageList.Images.SetKeyName(2, "movedown.bmp");
            this.imageList.Images.SetKeyName(3, "moveup.bmp");
            this.imageList.Images.SetKeyName(4, "select.bmp");
            this.imageList.Images.SetKeyName(5, "unselect.bmp");
            this.imageList.Images.SetKeyName(6, "Rename.bmp");
            this.imageList.Images.SetKeyName(7, "FindOnMap.bmp");
            this.imageList.Images.SetKeyName(8, "SelectOnMap.bmp");
            this.imageList.Images.SetKeyName(9, "copy.png");
            // 
            // btnRename
            // 
            resources.ApplyResources(this.btnRename, "btnRename");
            this.btnRename.ImageList = this.imageList;
            this.btnRename.Name = "btnRename";
            this.toolTip.SetToolTip(this.btnRename, resources.GetString("btnRename.ToolTip"));
            this.btnRename.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ImageList = this.imageList;
            this.btnDelete.Name = "btnDelete";
            this.toolTip.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
            this.btnDelete.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.ImageList = this.imageList;
            this.btnAdd.Name = "btnAdd";
            this.toolTip.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnCopy
            // 
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.ImageList = this.imageList;
            this.btnCopy.Name = "btnCopy";
            this.toolTip.SetToolTip(this.btnCopy, resources.GetString("btnCopy.ToolTip"));
            this.btnCopy.UseVisualStyleBackColor = true;
            // 
            // pnlListToolbar
            // 
            resources.ApplyResources(this.pnlListToolbar, "pnlListToolbar");
            this.pnlListToolbar.Controls.Add(this.btnCopy);
            this.pnlListToolbar.Controls.Add(this.btnRename);
            this.pnlListToolbar.Controls.Add(this.btnDelete);
            this.pnlListToolbar.Controls.Add(this.btnAdd);
            this.pnlListToolbar.Name = "pnlListToolbar";
            this.toolTip.SetToolTip(this.pnlListToolbar, resources.GetString("pnlListToolbar.ToolTip"));
            // 
            // lbItems
            // 
            resources.ApplyResources(this.lbItems, "lbItems");
            this.lbItems.FormattingEnabled = true;
            this.lbItems.Name = "lbItems";
            this.lbItems.SelectionMode = SelectionMode.MultiExtended;
            this.lbItems.Sorted = true;
            this.toolTip.SetToolTip(this.lbItems, resources.GetString("lbItems.ToolTip"));
            // 
            // grbParameters
            // 
            resources.ApplyResources(this.grbParameters, "grbParameters");
            this.grbParameters.Controls.Add(this.lblActive);
            this.grbParameters.Controls.Add(this.chkActive);
            this.grbParameters.Controls.Add(this.txtContent);
            this.grbParameters.Controls.Add(this.lblContent);
            this.grbParameters.Controls.Add(this.numPriority);
            this.grbParameters.Controls.Add(this.lblPriority);
            this.grbParameters.Controls.Add(lblComment);
            this.grbParameters.Controls.Add(this.txtComment);
            this.grbParameters.Controls.Add(this.txtRuleId);
            this.grbParameters.Controls.Add(lblName);
            this.grbParameters.Name = "grbParameters";
            this.grbParameters.TabStop = false;
            this.toolTip.SetToolTip(this.grbParameters, resources.GetString("grbParameters.ToolTip"));
            // 
            // lblActive
            // 
            resources.ApplyResources(this.lblActive, "lblActive");
            this.lblActive.Name = "lblActive";
            this.toolTip.SetToolTip(this.lblActive, resources.GetString("lblActive.ToolTip"));
            // 
            // chkActive
            // 
            resources.ApplyResources(this.chkActive, "chkActive");
            this.chkActive.Name = "chkActive";
            this.toolTip.SetToolTip(this.chkActive, resources.GetString("chkActive.ToolTip"));
            this.chkActive.UseVisualStyleBackColor = true;
            // 
            // He7RulesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grbParameters);
            this.Controls.Add(this.pnlListToolbar);
            this.Controls.Add(this.lbItems);
            this.Name = "He7RulesControl";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.pnlListToolbar.ResumeLayout(false);
            this.grbParameters.ResumeLayout(false);
            this.grbParameters.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
