/*
 * Editor panel for a list of 2D segment classes: a list box with add, delete, rename and copy
 * buttons picks the current item, and bound controls edit its ID, constant value, description and
 * boundary-condition type. A nested mediator connects the list and the bound controls, and after
 * every item switch or property edit it calls back into the control to re-run validation and to
 * turn the constant-value and time-series panels on or off. OnLoad must run before editing works,
 * because only then are the dataset, domain and default item handed to the mediator. The
 * time-series button opens a dialog for the current item, then sorts its table points by time and
 * drops near-duplicate values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.FOG2DTools.Utilities;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.TimeSeries;
using FOG.Project.SpecificObjects;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Segmentclass2D
{
    internal class He7Segmentclass2DControl : FogParameterControl, IFogParameterControlHelpCode, IFogStructureAware
    {
        /// <summary>
        /// Owns the list and item-control mediators; the parent control reacts to its change
        /// notifications.
        /// </summary>
        private readonly He7SegmentClass2DControlMediator m_mediator;

        /// <summary>
        /// Created in code rather than by the designer; cleared and set again on each validation
        /// pass.
        /// </summary>
        private readonly ErrorProvider m_errorProvider;

        public He7Segmentclass2DControl()
        {
            InitializeComponent();
            m_errorProvider = new ErrorProvider();
            m_mediator = new He7SegmentClass2DControlMediator(this);
            // The name validator decides which names add and rename accept; the simple strategy
            // asks the user for new names.
            m_mediator.ListMediator = new DatasetItemListMediator<IHe7Segmentclass2D>
                                          {
                                              AddButton = btnAdd,
                                              DeleteButton = btnDelete,
                                              RenameButton = btnRename,
                                              CopyButton = btnCopy,
                                              ItemsList = lbItems,
                                              NameManipulationStrategy =
                                                  new SimpleItemNameManipulationStrategy<IHe7Segmentclass2D>
                                                      {
                                                          NewNameDialogText =
                                                              Resources.INPUT_NEW_ITEM_NAME
                                                      },
                                              NameValidator =
                                                  new SegmentClassValidator()
                                          };
            m_mediator.ItemControlsMediator = new FogDataItemControlMediator<IHe7Segmentclass2D>();
            // The ID comes back from the numeric control as text and is parsed to a nullable int.
            // numID is read-only in the designer, so this write-back is rarely reached.
            m_mediator.ItemControlsMediator.BindNumericControlToProperty(numID,
                                                                         (numericControl, item) =>
                                                                         numericControl.Value = item.ClassID,
                                                                         (numericControl, item) => item.ClassID =
                                                                                                   ConversionTools.
                                                                                                       ConvertStringToNullable
                                                                                                       <int>(
                                                                                                           numericControl.
                                                                                                               Value.
                                                                                                               ToString()));
            m_mediator.ItemControlsMediator.BindNumericControlToProperty(numValue,
                                                                         (numericControl, item) =>
                                                                         numericControl.Value = item.ConstantValue,
                                                                         (numericControl, item) => item.ConstantValue = (double?)numericControl.Value);
            m_mediator.ItemControlsMediator.BindTextBoxToProperty(textBoxWorkDirectory,
                                                                  (control, item) => control.Text = item.Description,
                                                                  (control, item) => item.Description = control.Text);
            // The domain value is a short?; it is cast to and from EHe7BoundaryConditionType, and
            // a null stays null both ways.
            m_mediator.ItemControlsMediator.BindDomainComboboxToProperty(domSegmentClassType,
                                                                         (control, item) =>
                                                                         control.SelectedDomainValue =
                                                                         (short?)item.BoundaryConditionType,
                                                                         (control, item) =>
                                                                         item.BoundaryConditionType =
                                                                         FogValuesConverter.ToNullableEnum<
                                                                             EHe7BoundaryConditionType>(
                                                                             control.SelectedDomainValue));
        }

        /// <summary>
        /// Passes the base class's default id to the mediator before asking it to select, so the
        /// mediator never uses a stale id.
        /// </summary>
        protected override void SelectDefaultItem()
        {
            m_mediator.DefaultItemId = DefaultItemId;
            m_mediator.SelectDefaultItem();
        }

        /// <summary>
        /// Casts ParameterSet on every read, so any other parameter-set type throws
        /// InvalidCastException here.
        /// </summary>
        private IFogUniqueIdRowProviderDataset<IHe7Segmentclass2D> Dataset
        {
            get { return ((IHe7Segmentclass2DParameterSet)ParameterSet).Dataset; }
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // The combo box gets the "Type" field's domain before the mediator starts binding
                // items, so a selected item's type can be shown in it. This replaces the item list
                // filled in by the designer.
                domSegmentClassType.Domain = Dataset.Element.Fields["Type"].ESRIDomain;
                m_mediator.DefaultItemId = DefaultItemId;
                m_mediator.Dataset = Dataset;
                m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
                // All mediator settings are assigned before Initialize is called.
                m_mediator.Initialize();
                // Sets the panel state for whatever item is current after initialization.
                UpdateTypeDependentControls();
            }
            catch (Exception ex)
            {
                // Any failure during load is shown to the user and not rethrown.
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Only the constant value is checked. A null value compares false against 0, so it raises
        /// no error; -0.5 puts an error icon on numValue.
        /// </summary>
        private void ValidateControl()
        {
            m_errorProvider.Clear();
            var currentItem = m_mediator.CurrentItem;
            if (currentItem == null)
            {
                return;
            }

            var constantValue = currentItem.ConstantValue;
            const double MIN_VALUE = 0;
            if (constantValue < MIN_VALUE)
            {
                m_errorProvider.SetError(numValue,
                                         string.Format(
                                             Resources.VALUE_MUST_BE_GREATER_OR_EQUAL,
                                             MIN_VALUE));
            }
        }

        /// <summary>
        /// Fixed help code, converted from an integer.
        /// </summary>
        public FogHelpCodes HelpCode
        {
            get { return (FogHelpCodes)2570; }
        }

        /// <summary>
        /// Enables controls from the current item's ClassID and boundary type. ClassID 0 or 1
        /// disables the type box and both panels in every branch; a null ClassID counts as neither
        /// and leaves them enabled.
        /// </summary>
        private void UpdateTypeDependentControls()
        {
            var segmentClass = m_mediator.CurrentItem;
            if (segmentClass == null)
            {
                return;
            }

            domSegmentClassType.Enabled = segmentClass.ClassID != 0 && segmentClass.ClassID != 1;

            // A null type becomes the enum's default value, so it takes whichever case matches
            // that value or the default branch.
            var stateBoundaryType = segmentClass.BoundaryConditionType.GetValueOrDefault();
            // Constant types enable the value panel; time-series types disable it. Each case sets
            // a label and unit to match: water level in m, inflow in m3/s, or overflow height in m
            // for any other type.
            switch (stateBoundaryType)
            {
                case EHe7BoundaryConditionType.ConstantWaterLevel:
                    panelConstValue.Enabled = segmentClass.ClassID != 0 && segmentClass.ClassID != 1;
                    labelValueName.Text = Resources.WATERLEVEL;
                    labelUnit.Text = Common.Properties.Resources.UNIT_M;
                    break;
                case EHe7BoundaryConditionType.WaterlevelTimeSeries:
                    panelConstValue.Enabled = false;
                    labelValueName.Text = Resources.WATERLEVEL;
                    labelUnit.Text = Common.Properties.Resources.UNIT_M;
                    break;
                case EHe7BoundaryConditionType.ConstantInflow:
                    panelConstValue.Enabled = segmentClass.ClassID != 0 && segmentClass.ClassID != 1;
                    labelValueName.Text = Resources.INFLOW;
                    labelUnit.Text = Common.Properties.Resources.UNIT_M3_S;
                    break;
                case EHe7BoundaryConditionType.InflowTimeSeries:
                    panelConstValue.Enabled = false;
                    labelValueName.Text = Resources.INFLOW;
                    labelUnit.Text = Common.Properties.Resources.UNIT_M3_S;
                    break;
                default:
                    panelConstValue.Enabled = segmentClass.ClassID != 0 && segmentClass.ClassID != 1;
                    labelValueName.Text = Resources.OVERFLOW_HEIGHT;
                    labelUnit.Text = Common.Properties.Resources.UNIT_M;
                    break;
            }
            // The time-series button is usable only when the value panel is off and the ClassID is
            // not 0 or 1. For example, WaterlevelTimeSeries with ClassID 5 gives time series on
            // and value off, while ConstantInflow with ClassID 5 gives the reverse.
            panelTimeSeries.Enabled = !panelConstValue.Enabled && (segmentClass.ClassID != 0 && segmentClass.ClassID != 1);
        }

        /// <summary>
        /// Needs Structure to be set, since the dialog is built from its Extension.
        /// </summary>
        private void btnTimeSeries_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_mediator.CurrentItem == null)
                {
                    return;
                }

                using (var timeSeriesDialog = new He7TimeSeriesEditorDialog(Structure.Extension))
                {
                    // The dialog's format follows the item's boundary type; a null type uses the
                    // enum default.
                    timeSeriesDialog.SelectedFormat =
                        new He7SegmentClassTimeSeriesFormat(m_mediator.CurrentItem.BoundaryConditionType.GetValueOrDefault());
                    // The "as" cast gives null if the item is not table-based; the later casts to
                    // IFogTableBasedSpecialItem would throw instead.
                    var tableBasedTimeSeries = m_mediator.CurrentItem as IFogDatabaseTableBasedSpecialItem;
                    timeSeriesDialog.SelectedTimeSerie = tableBasedTimeSeries;
                    timeSeriesDialog.ShowDialog(this);
                }
                // Runs after the dialog closes, whatever button closed it, so the stored table is
                // always normalized.
                var tableValues = ((IFogTableBasedSpecialItem)m_mediator.CurrentItem).TableValues.Cast<IHe7SegmentClassTabularPoint>().ToList();
                // TimeComparer works on the base point type; IComparer is contravariant, so the
                // cast succeeds when the tabular point type derives from it.
                tableValues.Sort(new TimeComparer() as IComparer<IHe7SegmentClassTabularPoint>);
                // Walks backward so that RemoveAt does not shift the indices still to be visited.
                // A point is dropped when its Value is within 0.0001 of the point before it, so
                // the first point of each run stays. For values 1.0, 1.00005, 1.00009, 2.0, only
                // 1.0 and 2.0 remain.
                for (var i = tableValues.Count - 1; i > 0; i--)
                {
                    if (Math.Abs(tableValues[i].Value - tableValues[i - 1].Value) < 0.0001)
                    {
                        tableValues.RemoveAt(i);
                    }
                }

                ((IFogTableBasedSpecialItem)m_mediator.CurrentItem).TableValues.Clear();
                // Rebuilds the item's table in sorted, reduced order after clearing it.
                foreach (var point in tableValues)
                {
                    ((IFogTableBasedSpecialItem)m_mediator.CurrentItem).TableValues.AddValue(point);
                }
            }
            catch (FogValidationException ex)
            {
                // Validation failures show their own message; any other exception shows the
                // generic error.
                CommonUtils.ShowErrorMessage(this, ex.Message);
            }
            catch (Exception ex)
            {
                CommonUtils.ShowUnknownErrorMessage(this, ex);
            }
        }

        /// <summary>
        /// Hooks the base mediator's change events so the parent's error icons and panel state
        /// follow the current item.
        /// </summary>
        private class He7SegmentClass2DControlMediator :
            FogParametersListToControlMediator<IHe7Segmentclass2D>
        {
            private readonly He7Segmentclass2DControl m_parent;

            public He7SegmentClass2DControlMediator(He7Segmentclass2DControl parent)
            {
                m_parent = parent;
            }

            /// <summary>
            /// The base handler runs first, so the item is current before validation reads it.
            /// </summary>
            protected override void OnItemChanged(object sender, EventArgs e)
            {
                base.OnItemChanged(sender, e);
                m_parent.ValidateControl();
                m_parent.UpdateTypeDependentControls();
            }

            /// <summary>
            /// Fires on edits through the bound controls, so changing the type updates the panels
            /// at once.
            /// </summary>
            protected override void OnItemPropertyChanged(object sender, EventArgs e)
            {
                base.OnItemPropertyChanged(sender, e);
                m_parent.ValidateControl();
                m_parent.UpdateTypeDependentControls();
            }
        }

        #region IFogStructureAware Members

        /// <summary>
        /// Set from outside; the time-series dialog reads it.
        /// </summary>
        public IFogStructure Structure { get; set; }

        #endregion

        #region Components

        #region Disposal
        private IContainer components;

        /// <summary>
        /// Disposes the designer container, which holds the image list, tooltip, numeric and domain
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private Panel panel1;
        private Button btnRename;
        private Button btnDelete;
        private Button btnAdd;
        private Label label2;
        private Label labelValueName;
        private Label labelID;
        private TextBox textBoxWorkDirectory;
        private FogNumericControl numValue;
        private FogNumericControl numID;
        private ListBox lbItems;
        private ImageList imageList;
        private ToolTip toolTip;
        private Button btnCopy;
        private Label labelUnit;
        private FOGDomainControl domSegmentClassType;
        private Label label1;
        private Panel panelConstValue;
        private Panel panelTimeSeries;
        private Button btnTimeSeries;

        /// <summary>
        /// Designer layout. numValue accepts -1e6 to 1e6 with free precision; numID has precision 0
        /// and is read-only. The only event wired here is the time-series button's Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7Segmentclass2DControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCopy = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnRename = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.labelValueName = new System.Windows.Forms.Label();
            this.labelID = new System.Windows.Forms.Label();
            this.textBoxWorkDirectory = new System.Windows.Forms.TextBox();
            this.numValue = new FOG.Common.FogNumericControl(this.components);
            this.numID = new FOG.Common.FogNumericControl(this.components);
            this.lbItems = new System.Windows.Forms.ListBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.labelUnit = new System.Windows.Forms.Label();
            this.domSegmentClassType = new FOG.Common.FOGDomainControl(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.panelConstValue = new System.Windows.Forms.Panel();
            this.panelTimeSeries = new System.Windows.Forms.Panel();
            this.btnTimeSeries = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panelConstValue.SuspendLayout();
            this.panelTimeSeries.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnCopy);
            this.panel1.Controls.Add(this.btnRename);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Name = "panel1";
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            // 
            // btnCopy
            // 
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.ImageList = this.imageList;
            this.btnCopy.Name = "btnCopy";
            this.toolTip.SetToolTip(this.btnCopy, resources.GetString("btnCopy.ToolTip"));
            this.btnCopy.UseVisualStyleBackColor = true;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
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
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // labelValueName
            // 
            resources.ApplyResources(this.labelValueName, "labelValueName");
            this.labelValueName.Name = "labelValueName";
            this.toolTip.SetToolTip(this.labelValueName, resources.GetString("labelValueName.ToolTip"));
            // 
            // labelID
            // 
            resources.ApplyResources(this.labelID, "labelID");
            this.labelID.Name = "labelID";
            this.toolTip.SetToolTip(this.labelID, resources.GetString("labelID.ToolTip"));
            // 
            // textBoxWorkDirectory
            // 
            this.textBoxWorkDirectory.AcceptsReturn = true;
            resources.ApplyResources(this.textBoxWorkDirectory, "textBoxWorkDirectory");
            this.textBoxWorkDirectory.Name = "textBoxWorkDirectory";
            this.toolTip.SetToolTip(this.textBoxWorkDirectory, resources.GetString("textBoxWorkDirectory.ToolTip"));
            // 
            // numValue
            // 
            resources.ApplyResources(this.numValue, "numValue");
            this.numValue.Max = 1000000D;
            this.numValue.Min = -1000000D;
            this.numValue.Name = "numValue";
            this.numValue.Precision = -1;
            this.toolTip.SetToolTip(this.numValue, resources.GetString("numValue.ToolTip"));
            this.numValue.Value = null;
            // 
            // numID
            // 
            resources.ApplyResources(this.numID, "numID");
            this.numID.Max = 1000000D;
            this.numID.Min = -1000000D;
            this.numID.Name = "numID";
            this.numID.Precision = 0;
            this.numID.ReadOnly = true;
            this.toolTip.SetToolTip(this.numID, resources.GetString("numID.ToolTip"));
            this.numID.Value = null;
            // 
            // lbItems
            // 
            resources.ApplyResources(this.lbItems, "lbItems");
            this.lbItems.FormattingEnabled = true;
            this.lbItems.Name = "lbItems";
            this.lbItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbItems.Sorted = true;
            this.toolTip.SetToolTip(this.lbItems, resources.GetString("lbItems.ToolTip"));
            // 
            // labelUnit
            // 
            resources.ApplyResources(this.labelUnit, "labelUnit");
            this.labelUnit.Name = "labelUnit";
            this.toolTip.SetToolTip(this.labelUnit, resources.GetString("labelUnit.ToolTip"));
            // 
            // domSegmentClassType
            // 
            resources.ApplyResources(this.domSegmentClassType, "domSegmentClassType");
            this.domSegmentClassType.CanNullValue = false;
            this.domSegmentClassType.Domain = null;
            this.domSegmentClassType.DomainNamesFilter = null;
            this.domSegmentClassType.DomainValuesFilter = null;
            this.domSegmentClassType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.domSegmentClassType.FormattingEnabled = true;
            this.domSegmentClassType.Items.AddRange(new object[] {
            resources.GetString("domSegmentClassType.Items"),
            resources.GetString("domSegmentClassType.Items1"),
            resources.GetString("domSegmentClassType.Items2"),
            resources.GetString("domSegmentClassType.Items3"),
            resources.GetString("domSegmentClassType.Items4"),
            resources.GetString("domSegmentClassType.Items5"),
            resources.GetString("domSegmentClassType.Items6"),
            resources.GetString("domSegmentClassType.Items7"),
            resources.GetString("domSegmentClassType.Items8"),
            resources.GetString("domSegmentClassType.Items9"),
            resources.GetString("domSegmentClassType.Items10"),
            resources.GetString("domSegmentClassType.Items11"),
            resources.GetString("domSegmentClassType.Items12"),
            resources.GetString("domSegmentClassType.Items13"),
            resources.GetString("domSegmentClassType.Items14"),
            resources.GetString("domSegmentClassType.Items15"),
            resources.GetString("domSegmentClassType.Items16"),
            resources.GetString("domSegmentClassType.Items17"),
            resources.GetString("domSegmentClassType.Items18"),
            resources.GetString("domSegmentClassType.Items19"),
            resources.GetString("domSegmentClassType.Items20"),
            resources.GetString("domSegmentClassType.Items21"),
            resources.GetString("domSegmentClassType.Items22"),
            resources.GetString("domSegmentClassType.Items23"),
            resources.GetString("domSegmentClassType.Items24"),
            resources.GetString("domSegmentClassType.Items25"),
            resources.GetString("domSegmentClassType.Items26"),
            resources.GetString("domSegmentClassType.Items27"),
            resources.GetString("domSegmentClassType.Items28"),
            resources.GetString("domSegmentClassType.Items29"),
            resources.GetString("domSegmentClassType.Items30"),
            resources.GetString("domSegmentClassType.Items31"),
            resources.GetString("domSegmentClassType.Items32"),
            resources.GetString("domSegmentClassType.Items33"),
            resources.GetString("domSegmentClassType.Items34"),
            resources.GetString("domSegmentClassType.Items35"),
            resources.GetString("domSegmentClassType.Items36"),
            resources.GetString("domSegmentClassType.Items37"),
            resources.GetString("domSegmentClassType.Items38"),
            resources.GetString("domSegmentClassType.Items39"),
            resources.GetString("domSegmentClassType.Items40"),
            resources.GetString("domSegmentClassType.Items41"),
            resources.GetString("domSegmentClassType.Items42")});
            this.domSegmentClassType.MaxViewNames = 8;
            this.domSegmentClassType.Name = "domSegmentClassType";
            this.domSegmentClassType.SelectedDomainIndex = -1;
            this.domSegmentClassType.SelectedDomainName = null;
            this.domSegmentClassType.SelectedDomainValue = null;
            this.toolTip.SetToolTip(this.domSegmentClassType, resources.GetString("domSegmentClassType.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // panelConstValue
            // 
            resources.ApplyResources(this.panelConstValue, "panelConstValue");
            this.panelConstValue.Controls.Add(this.numValue);
            this.panelConstValue.Controls.Add(this.labelValueName);
            this.panelConstValue.Controls.Add(this.labelUnit);
            this.panelConstValue.Name = "panelConstValue";
            this.toolTip.SetToolTip(this.panelConstValue, resources.GetString("panelConstValue.ToolTip"));
            // 
            // panelTimeSeries
            // 
            resources.ApplyResources(this.panelTimeSeries, "panelTimeSeries");
            this.panelTimeSeries.Controls.Add(this.btnTimeSeries);
            this.panelTimeSeries.Name = "panelTimeSeries";
            this.toolTip.SetToolTip(this.panelTimeSeries, resources.GetString("panelTimeSeries.ToolTip"));
            // 
            // btnTimeSeries
            // 
            resources.ApplyResources(this.btnTimeSeries, "btnTimeSeries");
            this.btnTimeSeries.Name = "btnTimeSeries";
            this.toolTip.SetToolTip(this.btnTimeSeries, resources.GetString("btnTimeSeries.ToolTip"));
            this.btnTimeSeries.UseVisualStyleBackColor = true;
            this.btnTimeSeries.Click += new System.EventHandler(this.btnTimeSeries_Click);
            // 
            // He7Segmentclass2DControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelTimeSeries);
            this.Controls.Add(this.panelConstValue);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.domSegmentClassType);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelID);
            this.Controls.Add(this.textBoxWorkDirectory);
            this.Controls.Add(this.numID);
            this.Controls.Add(this.lbItems);
            this.Name = "He7Segmentclass2DControl";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.panel1.ResumeLayout(false);
            this.panelConstValue.ResumeLayout(false);
            this.panelConstValue.PerformLayout();
            this.panelTimeSeries.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Orders table points by Time alone, giving -1, 0 or 1.
        /// </summary>
        private class TimeComparer : IComparer<IFogSpecialTablePoint>
        {
            #region IComparer<IFogSpecialTablePoint> Members

            /// <summary>
            /// Both arguments must be IHe7SegmentClassTabularPoint; any other point type makes the
            /// "as" cast null and the Time read throw. Equal times return 0, and List.Sort does not
            /// keep the earlier order of such points.
            /// </summary>
            public int Compare(IFogSpecialTablePoint x, IFogSpecialTablePoint y)
            {
                var x1 = x as IHe7SegmentClassTabularPoint;
                var y1 = y as IHe7SegmentClassTabularPoint;
                var xTime = x1.Time;
                var yTime = y1.Time;

                if (xTime < yTime)
                {
                    return -1;
                }
                if (xTime > yTime)
                {
                    return 1;
                }
                return 0;
            }

            #endregion
        }
    }
}
