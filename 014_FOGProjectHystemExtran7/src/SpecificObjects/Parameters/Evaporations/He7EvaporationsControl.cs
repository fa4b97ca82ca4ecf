/*
 * A Windows Forms control for editing a parameter set's list of evaporation items. A list box with
 * add, delete, rename and copy buttons picks an item, and a group of fields shows and edits that
 * item's name, comment, evaporation height, rain flag and time pattern. The constructor builds the
 * widgets, then wires a list mediator to the buttons and list, and an item mediator that binds
 * each field through a read delegate and a write delegate. OnLoad gives the mediator the dataset,
 * the default item id and the maximum id length, then initializes it, so ParameterSet must be
 * assigned before the control loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Evaporations
{
    internal class He7EvaporationsControl : 
    
        FogParameterControl, IFogParameterControlHelpCode
    {
        #region Nested Types

        /// <summary>
        /// Adds only a reference to the owning control to the generic base mediator.
        /// </summary>
        private class He7EvaporationsListToControlMediator : FogParametersListToControlMediator<IHe7Evaporation>
        {
            #region Fields

            private readonly He7EvaporationsControl m_parent;

            #endregion

            #region Constructors

            public He7EvaporationsListToControlMediator(He7EvaporationsControl parent)
            {
                m_parent = parent;
            }

            #endregion
        }

        #endregion

        #region Fields
        private readonly He7EvaporationsListToControlMediator m_mediator;
        private System.ComponentModel.IContainer components;
        private CheckBox chbEvaporationFromRain;
        private Label lblEvaporationHeightUnit;
        private FogNumericControl nmEvaporationHeight;
        private Label lblEvaporationHeight;
        private ImageList imageList;
        private ToolTip toolTip;
        private Panel pnlListToolbar;
        private Button btnRename;
        private Button btnDelete;
        private Button btnAdd;
        private ListBox lbItems;
        private GroupBox grbParameters;
        private FOGTextControl txtEvaporationId;
        private TextBox txbComment;
        private Button btnCopy;
        private Label lblTimePatternEvaporation;
        private FogIdEnumerationComboBox cmbTimePattern;
        #endregion Fields
        #region Constructors
        public He7EvaporationsControl()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the list mediator takes the button and
            // list box instances, and those are null before that call.
            m_mediator = new He7EvaporationsListToControlMediator(this);
            m_mediator.ListMediator =
                new DatasetItemListMediator<IHe7Evaporation>()
                {
                    AddButton = btnAdd,
                    DeleteButton = btnDelete,
                    RenameButton = btnRename,
                    CopyButton = btnCopy,
                    ItemsList = lbItems,
                    NameManipulationStrategy = 
                        new SimpleItemNameManipulationStrategy<IHe7Evaporation>
                        {
                            NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME
                        }
                };
            m_mediator.ListMediator.ItemRenamed += ListMediatorOnItemRenamed;
            m_mediator.ItemControlsMediator = new FogDataItemControlMediator<IHe7Evaporation>();
            FogDataItemControlMediator<IHe7Evaporation> itemControlsMediator = m_mediator.ItemControlsMediator;
            // Each binding pairs a delegate that copies the item's value into the control with one
            // that writes the control back into the item; the id box is read-only, so names change
            // through the rename button.
            itemControlsMediator.BindTextBoxToProperty(
                txtEvaporationId, (t, e) => t.Text = e.Name, (t, e) => e.Name = t.Text);
            itemControlsMediator.BindTextBoxToProperty(
                txbComment, (t, e) => t.Text = e.Comment, (t, e) => e.Comment = t.Text);
            // The designer sets this field to null, limits it to plus or minus 1,000,000 and gives
            // it zero precision, so a height is either empty or a whole number.
            itemControlsMediator.BindNumericControlToProperty(
                nmEvaporationHeight,
                (control, item) => control.Value = item.EvaporationHeight,
                (control, item) => item.EvaporationHeight = (double?)control.Value);
            itemControlsMediator.BindCheckBoxToProperty(
                chbEvaporationFromRain, (control,item)=> control.Checked = item.EvaporationFromRain,
                (control,item)=> item.EvaporationFromRain = control.Checked);
            // The `as string` cast stores null instead of throwing when the selected value is not
            // a string.
            itemControlsMediator.BindKeyValueComboboxToProperty(
    cmbTimePattern,
    (control, item) => control.SelectItemByValue(item.TimePattern),
    (control, item) => item.TimePattern = control.GetSelectedValue() as string);
        }
        #endregion Constructors
        #region Methods
        protected override void SelectDefaultItem()
        {
            // Copies DefaultItemId again so the selection uses the current value rather than the
            // one set in OnLoad.
            m_mediator.DefaultItemId = DefaultItemId;
            m_mediator.SelectDefaultItem();
        }
        #endregion Methods

        #region Private Properties
        private IFogUniqueIdRowProviderDataset<IHe7Evaporation> Dataset
        {
            // Throws InvalidCastException if ParameterSet does not implement
            // IHe7EvaporationParameterSet.
            get { return ((IHe7EvaporationParameterSet)ParameterSet).Dataset; }
        }
        #endregion Private Properties

        #region Protected Methods (2) 

        protected override void OnLoad(System.EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                // Fills the time pattern ids before the mediator initializes, so they exist when
                // the first item's values are shown.
                InitializeTimePatternDropDown();
                m_mediator.DefaultItemId = DefaultItemId;
                m_mediator.Dataset = Dataset;
                m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
                m_mediator.Initialize();


            }
            catch (Exception ex)
            {
                // Setup errors are shown as a message and not rethrown, so the control stays up
                // with whatever parts were already initialized.
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }


        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods 

        #region Public Methods and Operators
        /// <summary>
        /// Trigger the activation on the control
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();
            // Refills the choices from the "FlowPatterns" set each time the control is activated,
            // so ids added since loading appear.
            InitializeTimePatternDropDown();
        }

        private void InitializeTimePatternDropDown()
        {
            InitializeParameterSetIdsDropDown(cmbTimePattern, "FlowPatterns");
        }

        public FogHelpCodes HelpCode
        {
            get { return FogHelpCodes.ParameterEvaporation; }
        }
       
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The list box is sorted and allows extended multi-selection, and layout and text come
        /// from the control's resources.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Label label1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7EvaporationsControl));
            lblEvaporationHeightUnit = new Label();
            nmEvaporationHeight = new FogNumericControl(components);
            lblEvaporationHeight = new Label();
            chbEvaporationFromRain = new CheckBox();
            imageList = new ImageList(components);
            toolTip = new ToolTip(components);
            btnRename = new Button();
            btnDelete = new Button();
            btnAdd = new Button();
            btnCopy = new Button();
            pnlListToolbar = new Panel();
            lbItems = new ListBox();
            grbParameters = new GroupBox();
            lblTimePatternEvaporation = new Label();
            cmbTimePattern = new FogIdEnumerationComboBox();
            txtEvaporationId = new FOGTextControl(components);
            txbComment = new TextBox();
            label1 = new Label();
            Label label2 = new Label();
            pnlListToolbar.SuspendLayout();
            grbParameters.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // lblEvaporationHeightUnit
            // 
            resources.ApplyResources(lblEvaporationHeightUnit, "lblEvaporationHeightUnit");
            lblEvaporationHeightUnit.Name = "lblEvaporationHeightUnit";
            // 
            // nmEvaporationHeight
            // 
            resources.ApplyResources(nmEvaporationHeight, "nmEvaporationHeight");
            nmEvaporationHeight.Max = 1000000D;
            nmEvaporationHeight.Min = -1000000D;
            nmEvaporationHeight.Name = "nmEvaporationHeight";
            nmEvaporationHeight.Precision = 0;
            nmEvaporationHeight.Value = null;
            // 
            // lblEvaporationHeight
            // 
            resources.ApplyResources(lblEvaporationHeight, "lblEvaporationHeight");
            lblEvaporationHeight.Name = "lblEvaporationHeight";
            // 
            // chbEvaporationFromRain
            // 
            resources.ApplyResources(chbEvaporationFromRain, "chbEvaporationFromRain");
            chbEvaporationFromRain.Name = "chbEvaporationFromRain";
            chbEvaporationFromRain.UseVisualStyleBackColor = true;
            // 
            // imageList
            // 
            imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
            imageList.TransparentColor = System.Drawing.Color.FromArgb(212, 208, 200);
            imageList.Images.SetKeyName(0, "add.bmp");
            imageList.Images.SetKeyName(1, "delete.bmp");
            imageList.Images.SetKeyName(2, "movedown.bmp");
            imageList.Images.SetKeyName(3, "moveup.bmp");
            imageList.Images.SetKeyName(4, "select.bmp");
            imageList.Images.SetKeyName(5, "unselect.bmp");
            imageList.Images.SetKeyName(6, "Rename.bmp");
            imageList.Images.SetKeyName(7, "FindOnMap.bmp");
            imageList.Images.SetKeyName(8, "SelectOnMap.bmp");
            imageList.Images.SetKeyName(9, "copy.png");
            // 
            // btnRename
            // 
            resources.ApplyResources(btnRename, "btnRename");
            btnRename.ImageList = imageList;
            btnRename.Name = "btnRename";
            toolTip.SetToolTip(btnRename, resources.GetString("btnRename.ToolTip"));
            btnRename.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            resources.ApplyResources(btnDelete, "btnDelete");
            btnDelete.ImageList = imageList;
            btnDelete.Name = "btnDelete";
            toolTip.SetToolTip(btnDelete, resources.GetString("btnDelete.ToolTip"));
            btnDelete.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            resources.ApplyResources(btnAdd, "btnAdd");
            btnAdd.ImageList = imageList;
            btnAdd.Name = "btnAdd";
            toolTip.SetToolTip(btnAdd, resources.GetString("btnAdd.ToolTip"));
            btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnCopy
            // 
            resources.ApplyResources(btnCopy, "btnCopy");
            btnCopy.ImageList = imageList;
            btnCopy.Name = "btnCopy";
            toolTip.SetToolTip(btnCopy, resources.GetString("btnCopy.ToolTip"));
            btnCopy.UseVisualStyleBackColor = true;
            // 
            // pnlListToolbar
            // 
            resources.ApplyResources(pnlListToolbar, "pnlListToolbar");
            pnlListToolbar.Controls.Add(btnCopy);
            pnlListToolbar.Controls.Add(btnRename);
            pnlListToolbar.Controls.Add(btnDelete);
            pnlListToolbar.Controls.Add(btnAdd);
            pnlListToolbar.Name = "pnlListToolbar";
            // 
            // lbItems
            // 
            resources.ApplyResources(lbItems, "lbItems");
            lbItems.FormattingEnabled = true;
            lbItems.Name = "lbItems";
            lbItems.SelectionMode = SelectionMode.MultiExtended;
            lbItems.Sorted = true;
            // 
            // grbParameters
            // 
            resources.ApplyResources(grbParameters, "grbParameters");
            grbParameters.Controls.Add(lblTimePatternEvaporation);
            grbParameters.Controls.Add(cmbTimePattern);
            grbParameters.Controls.Add(txtEvaporationId);
            grbParameters.Controls.Add(label1);
            grbParameters.Controls.Add(label2);
            grbParameters.Controls.Add(txbComment);
            grbParameters.Controls.Add(lblEvaporationHeightUnit);
            grbParameters.Controls.Add(lblEvaporationHeight);
            grbParameters.Controls.Add(nmEvaporationHeight);
            grbParameters.Controls.Add(chbEvaporationFromRain);
            grbParameters.Name = "grbParameters";
            grbParameters.TabStop = false;
            // 
            // lblTimePatternEvaporation
            // 
            resources.ApplyResources(lblTimePatternEvaporation, "lblTimePatternEvaporation");
            lblTimePatternEvaporation.Name = "lblTimePatternEvaporation";
            // 
            // cmbTimePattern
            // 
            cmbTimePattern.CanNullValue = true;
            cmbTimePattern.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTimePattern.FormattingEnabled = true;
            cmbTimePattern.Ids = (IEnumerable<string>)null;
            resources.ApplyResources(cmbTimePattern, "cmbTimePattern");
            cmbTimePattern.Name = "cmbTimePattern";
            cmbTimePattern.NullValue = "<null>";
            // 
            // txtEvaporationId
            // 
            resources.ApplyResources(txtEvaporationId, "txtEvaporationId");
            txtEvaporationId.Editable = false;
            txtEvaporationId.Name = "txtEvaporationId";
            txtEvaporationId.ReadOnly = true;
            txtEvaporationId.Value = "";
            // 
            // txbComment
            // 
            txbComment.AcceptsReturn = true;
            resources.ApplyResources(txbComment, "txbComment");
            txbComment.Name = "txbComment";
            // 
            // He7EvaporationsControl
            // 
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(grbParameters);
            Controls.Add(pnlListToolbar);
            Controls.Add(lbItems);
            Name = "He7EvaporationsControl";
            resources.ApplyResources(this, "$this");
            pnlListToolbar.ResumeLayout(false);
            grbParameters.ResumeLayout(false);
            grbParameters.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
