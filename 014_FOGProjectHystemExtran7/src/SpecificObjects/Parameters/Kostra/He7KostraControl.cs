/*
 * A Windows Forms control for editing a list of IHe7Kostra records stored in a dataset that
 * belongs to the parameter set. A nested mediator subclass connects the list box and the add,
 * delete, rename and copy buttons to that dataset. It also links each edit control to one item
 * property through a pair of read and write lambdas. OnLoad gives the two domain combo boxes the
 * value domains of their dataset fields, passes the dataset, default item id and maximum id length
 * to the mediator, and then initializes it. After the current item or one of its properties
 * changes, the mediator calls UpdateVisibility, which hides the table and season panels when the
 * item type is Kos2020.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.SpecificObjects.Parameters;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Kostra
{
    class He7KostraControl : FogParameterControl, IFogParameterControlHelpCode
    {
        /// <summary>
        /// Extends the generic list-to-control mediator only so that item and property changes also
        /// refresh the panel visibility of the owning control.
        /// </summary>
        private class KostraControlMediator : FogParametersListToControlMediator<IHe7Kostra>
        {
            private readonly He7KostraControl _parent;

            public KostraControlMediator(He7KostraControl parent)
            {
                _parent = parent;
            }

            protected override void OnItemChanged(object sender, EventArgs e)
            {
                base.OnItemChanged(sender, e);
                // The visibility is computed after the base handling, so it reads the state that
                // the base method leaves behind.
                _parent.UpdateVisibility();
            }
            protected override void OnItemPropertyChanged(object sender, EventArgs e)
            {
                base.OnItemPropertyChanged(sender, e);
                _parent.UpdateVisibility();
            }
        }

        #region fields
        /// <summary>
        /// Created once in the constructor and used by every other member; OnLoad and
        /// SelectDefaultItem feed it values before it is used.
        /// </summary>
        private readonly KostraControlMediator m_mediator;
        #endregion

        #region ctors

        public He7KostraControl()
        {
            // This call must come first, because the buttons, list box and edit controls passed to
            // the mediators below are created here and would otherwise still be null.
            InitializeComponent();

            m_mediator = new KostraControlMediator(this);
            m_mediator.ListMediator = new DatasetItemListMediator<IHe7Kostra>
            {
                AddButton = btnAdd,
                DeleteButton = btnDelete,
                RenameButton = btnRename,
                CopyButton = btnCopy,
                ItemsList = lbItems,
                NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7Kostra>
                {
                    NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME
                }
            };
            m_mediator.ListMediator.ItemRenamed += ListMediatorOnItemRenamed;
            m_mediator.ItemControlsMediator = new FogDataItemControlMediator<IHe7Kostra>();
            var itemCtrlsMediator = m_mediator.ItemControlsMediator;

            // The cast selects the TextBox overload for the FOGTextControl; the designer sets this
            // control to read-only.
            itemCtrlsMediator.BindTextBoxToProperty((TextBox)txtKostraId, (textbox, item) => textbox.Text = item.Name, (textbox, item) => item.Name = textbox.Text);
            itemCtrlsMediator.BindTextBoxToProperty(txbComment, (textbox, item) => textbox.Text = item.Comment, (textbox, item) => item.Comment = textbox.Text);
            // Line and Column are stored as nullable ints; the designer gives these controls the
            // Integer data type with the full int range.
            itemCtrlsMediator.BindNumericControlToProperty(numLine, (numericControl, item) => numericControl.Value = item.Line,
                (numericControl, item) => item.Line = (int?)numericControl.Value);
            itemCtrlsMediator.BindNumericControlToProperty(numColumn, (numericControl, item) => numericControl.Value = item.Column,
                (numericControl, item) => item.Column = (int?)numericControl.Value);
            // The combo works with short domain codes, so the enum is cast to short? when shown
            // and converted back with ToNullableEnum when saved; for example, an item of type
            // Kos2020 selects the domain value equal to (short)Kos2020.
            itemCtrlsMediator.BindDomainComboboxToProperty(cmbType, (control, item) => control.SelectedDomainValue = (short?)item.Type, (control, item) => item.Type = control.SelectedDomainValue.ToNullableEnum<EHe7KostraType>());
            itemCtrlsMediator.BindDomainComboboxToProperty(cmbTimeOfYear, (control, item) => control.SelectedDomainValue = (short?)item.TimeOfYear, (control, item) => item.TimeOfYear = control.SelectedDomainValue.ToNullableEnum<He7PeroidOfYear>());

            // The first group of six duration values; these controls all sit in panelTable, which
            // is hidden for Kos2020 items.
            itemCtrlsMediator.BindNumericControlToProperty(numT1D15min, (numericControl, item) => numericControl.Value = item.T1d15min, (numericControl, item) => item.T1d15min = (double?)numericControl.Value);
            itemCtrlsMediator.BindNumericControlToProperty(numT1D60min, (numericControl, item) => numericControl.Value = item.T1d60min, (numericControl, item) => item.T1d60min = (double?)numericControl.Value);
            itemCtrlsMediator.BindNumericControlToProperty(numT1D12std, (numericControl, item) => numericControl.Value = item.T1d12std, (numericControl, item) => item.T1d12std = (double?)numericControl.Value);
            itemCtrlsMediator.BindNumericControlToProperty(numT1D24std, (numericControl, item) => numericControl.Value = item.T1d24std, (numericControl, item) => item.T1d24std = (double?)numericControl.Value);
            itemCtrlsMediator.BindNumericControlToProperty(numT1D48std, (numericControl, item) => numericControl.Value = item.T1d48std, (numericControl, item) => item.T1d48std = (double?)numericControl.Value);
            itemCtrlsMediator.BindNumericControlToProperty(numT1D72std, (numericControl, item) => numericControl.Value = item.T1d72std, (numericControl, item) => item.T1d72std = (double?)numericControl.Value);

            // The second group of six duration values, bound the same way as the first group and
            // placed in the same panel.
            itemCtrlsMediator.BindNumericControlToProperty(numT100D15min, (numericControl, item) => numericControl.Value = item.T100d15min, (numericControl, item) => item.T100d15min = (double?)numericControl.Value);
            itemCtrlsMediator.BindNumericControlToProperty(numT100D60min, (numericControl, item) => numericControl.Value = item.T100d60min, (numericControl, item) => item.T100d60min = (double?)numericControl.Value);
            itemCtrlsMediator.BindNumericControlToProperty(numT100D12std, (numericControl, item) => numericControl.Value = item.T100d12std, (numericControl, item) => item.T100d12std = (double?)numericControl.Value);
            itemCtrlsMediator.BindNumericControlToProperty(numT100D24std, (numericControl, item) => numericControl.Value = item.T100d24std, (numericControl, item) => item.T100d24std = (double?)numericControl.Value);
            itemCtrlsMediator.BindNumericControlToProperty(numT100D48std, (numericControl, item) => numericControl.Value = item.T100d48std, (numericControl, item) => item.T100d48std = (double?)numericControl.Value);
            itemCtrlsMediator.BindNumericControlToProperty(numT100D72std, (numericControl, item) => numericControl.Value = item.T100d72std, (numericControl, item) => item.T100d72std = (double?)numericControl.Value);
        }

        protected override void SelectDefaultItem()
        {
            // The default id is passed again here because it may have changed since OnLoad last
            // set it.
            m_mediator.DefaultItemId = DefaultItemId;
            m_mediator.SelectDefaultItem();
        }

        /// <summary>
        /// Reads through a cast on every access, so a ParameterSet that is not an
        /// IHe7KostraParameterSet throws an InvalidCastException.
        /// </summary>
        private IFogUniqueIdRowProviderDataset<IHe7Kostra> Dataset
        {
            get { return ((IHe7KostraParameterSet)ParameterSet).Dataset; }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Any exception in these steps is caught and shown as an error message, which can
            // leave the mediator uninitialized.
            try
            {
                base.OnLoad(e);
                // The domains are looked up by field name in the dataset and assigned before the
                // mediator is initialized.
                cmbTimeOfYear.Domain = Dataset.Element.Fields.FindESRIField("TimeOfYear").Domain;
                cmbType.Domain = Dataset.Element.Fields.FindESRIField("Type").Domain;
                m_mediator.DefaultItemId = DefaultItemId;
                m_mediator.Dataset = Dataset;
                m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
                m_mediator.Initialize();
                // Called once here so the panels match the item that is selected at the start.
                UpdateVisibility();
            }
            catch (Exception ex)
            {
                this.ShowUnknownErrorMessage(ex);
            }
        }

        /// <summary>
        /// A fixed help code, returned through IFogParameterControlHelpCode.
        /// </summary>
        public FogHelpCodes HelpCode
        {
            get { return FogHelpCodes.ParameterKostraDwd; }
        }
        #endregion

        /// <summary>
        /// With no current item, the panels keep their present visibility. Type Kos2020 hides both
        /// panels; any other type, null included, shows them again.
        /// </summary>
        public void UpdateVisibility()
        {
            if (m_mediator.CurrentItem == null)
            {
                return;
            }
            var type = m_mediator.CurrentItem.Type;

            var isKos2020table = type == EHe7KostraType.Kos2020;
            panelTable.Visible = panelSeason.Visible = !isKos2020table;
        }

        #region designer

        /// <summary>
        /// Holds the components built with it in InitializeComponent so that Dispose can release
        /// them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and applies localized resources with layout suspended. panelTable
        /// receives the twelve duration fields with their labels, and panelSeason receives the
        /// time-of-year combo. The item list allows extended multi-selection and is sorted.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblComment;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7KostraControl));
            this.txtKostraId = new FOG.Common.FOGTextControl(this.components);
            this.numLine = new FOG.Common.FogNumericControl(this.components);
            this.lblLine = new System.Windows.Forms.Label();
            this.numColumn = new FOG.Common.FogNumericControl(this.components);
            this.lblColumn = new System.Windows.Forms.Label();
            this.lblTimeOfYear = new System.Windows.Forms.Label();
            this.cmbTimeOfYear = new FOG.Common.FOGDomainControl(this.components);
            this.numT1D15min = new FOG.Common.FogNumericControl(this.components);
            this.lbl15min = new System.Windows.Forms.Label();
            this.numT1D60min = new FOG.Common.FogNumericControl(this.components);
            this.lbl60min = new System.Windows.Forms.Label();
            this.numT1D24std = new FOG.Common.FogNumericControl(this.components);
            this.lbl24h = new System.Windows.Forms.Label();
            this.numT1D12std = new FOG.Common.FogNumericControl(this.components);
            this.lbl12h = new System.Windows.Forms.Label();
            this.numT1D72std = new FOG.Common.FogNumericControl(this.components);
            this.lblT1D72std = new System.Windows.Forms.Label();
            this.numT1D48std = new FOG.Common.FogNumericControl(this.components);
            this.lblT1D48h = new System.Windows.Forms.Label();
            this.numT100D72std = new FOG.Common.FogNumericControl(this.components);
            this.numT100D48std = new FOG.Common.FogNumericControl(this.components);
            this.numT100D24std = new FOG.Common.FogNumericControl(this.components);
            this.numT100D12std = new FOG.Common.FogNumericControl(this.components);
            this.numT100D60min = new FOG.Common.FogNumericControl(this.components);
            this.numT100D15min = new FOG.Common.FogNumericControl(this.components);
            this.lblT100a = new System.Windows.Forms.Label();
            this.lblT1a = new System.Windows.Forms.Label();
            this.txbComment = new System.Windows.Forms.TextBox();
            this.gbParameters = new System.Windows.Forms.GroupBox();
            this.panelSeason = new System.Windows.Forms.Panel();
            this.panelTable = new System.Windows.Forms.Panel();
            this.cmbType = new FOG.Common.FOGDomainControl(this.components);
            this.lblType = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnRename = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.pnlListToolbar = new System.Windows.Forms.Panel();
            this.lbItems = new System.Windows.Forms.ListBox();
            lblComment = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblName = new System.Windows.Forms.Label();
            this.gbParameters.SuspendLayout();
            this.panelSeason.SuspendLayout();
            this.panelTable.SuspendLayout();
            this.pnlListToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblComment
            // 
            resources.ApplyResources(lblComment, "lblComment");
            lblComment.Name = "lblComment";
            // 
            // lblName
            // 
            resources.ApplyResources(lblName, "lblName");
            lblName.Name = "lblName";
            // 
            // txtKostraId
            // 
            this.txtKostraId.Editable = false;
            resources.ApplyResources(this.txtKostraId, "txtKostraId");
            ((System.Windows.Forms.Control)this.txtKostraId).Name = "txtKostraId";
            ((System.Windows.Forms.TextBoxBase)this.txtKostraId).ReadOnly = true;
            this.txtKostraId.Value = "";
            // 
            // numLine
            // 
            this.numLine.DataType = FOG.Common.FogNumericControl.NumericType.Integer;
            resources.ApplyResources(this.numLine, "numLine");
            this.numLine.Max = int.MaxValue;
            this.numLine.Min = int.MinValue;
            ((System.Windows.Forms.Control)this.numLine).Name = "numLine";
            this.numLine.Precision = -1;
            this.numLine.Value = null;
            // 
            // lblLine
            // 
            resources.ApplyResources(this.lblLine, "lblLine");
            this.lblLine.Name = "lblLine";
            // 
            // numColumn
            // 
            this.numColumn.DataType = FOG.Common.FogNumericControl.NumericType.Integer;
            resources.ApplyResources(this.numColumn, "numColumn");
            this.numColumn.Max = int.MaxValue;
            this.numColumn.Min = int.MinValue;
            ((System.Windows.Forms.Control)this.numColumn).Name = "numColumn";
            this.numColumn.Precision = -1;
            this.numColumn.Value = null;
            // 
            // lblColumn
            // 
            resources.ApplyResources(this.lblColumn, "lblColumn");
            this.lblColumn.Name = "lblColumn";
            // 
            // lblTimeOfYear
            // 
            resources.ApplyResources(this.lblTimeOfYear, "lblTimeOfYear");
            this.lblTimeOfYear.Name = "lblTimeOfYear";
            // 
            // cmbTimeOfYear
            // 
            this.cmbTimeOfYear.CanNullValue = false;
            this.cmbTimeOfYear.Domain = null;
            this.cmbTimeOfYear.DomainNamesFilter = null;
            this.cmbTimeOfYear.DomainValuesFilter = null;
            ((System.Windows.Forms.ComboBox)this.cmbTimeOfYear).DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ((System.Windows.Forms.ListControl)this.cmbTimeOfYear).FormattingEnabled = true;
            resources.ApplyResources(this.cmbTimeOfYear, "cmbTimeOfYear");
            this.cmbTimeOfYear.MaxViewNames = 8;
            ((System.Windows.Forms.Control)this.cmbTimeOfYear).Name = "cmbTimeOfYear";
            this.cmbTimeOfYear.SelectedDomainIndex = -1;
            this.cmbTimeOfYear.SelectedDomainName = null;
            this.cmbTimeOfYear.SelectedDomainValue = null;
            // 
            // numT1D15min
            // 
            resources.ApplyResources(this.numT1D15min, "numT1D15min");
            this.numT1D15min.Max = 1000000D;
            this.numT1D15min.Min = -1000000D;
            ((System.Windows.Forms.Control)this.numT1D15min).Name = "numT1D15min";
            this.numT1D15min.Precision = -1;
            this.numT1D15min.Value = null;
            // 
            // lbl15min
            // 
            resources.ApplyResources(this.lbl15min, "lbl15min");
            this.lbl15min.Name = "lbl15min";
            // 
            // numT1D60min
            // 
            resources.ApplyResources(this.numT1D60min, "numT1D60min");
            this.numT1D60min.Max = 1000000D;
            this.numT1D60min.Min = -1000000D;
            ((System.Windows.Forms.Control)this.numT1D60min).Name = "numT1D60min";
            this.numT1D60min.Precision = -1;
            this.numT1D60min.Value = null;
            // 
            // lbl60min
            // 
            resources.ApplyResources(this.lbl60min, "lbl60min");
            this.lbl60min.Name = "lbl60min";
            // 
            // numT1D24std
            // 
            resources.ApplyResources(this.numT1D24std, "numT1D24std");
            this.numT1D24std.Max = 1000000D;
            this.numT1D24std.Min = -1000000D;
            ((System.Windows.Forms.Control)this.numT1D24std).Name = "numT1D24std";
            this.numT1D24std.Precision = -1;
            this.numT1D24std.Value = null;
            // 
            // lbl24h
            // 
            resources.ApplyResources(this.lbl24h, "lbl24h");
            this.lbl24h.Name = "lbl24h";
            // 
            // numT1D12std
            // 
            resources.ApplyResources(this.numT1D12std, "numT1D12std");
            this.numT1D12std.Max = 1000000D;
            this.numT1D12std.Min = -1000000D;
            ((System.Windows.Forms.Control)this.numT1D12std).Name = "numT1D12std";
            this.numT1D12std.Precision = -1;
            this.numT1D12std.Value = null;
            // 
            // lbl12h
            // 
            resources.ApplyResources(this.lbl12h, "lbl12h");
            this.lbl12h.Name = "lbl12h";
            // 
            // numT1D72std
            // 
            resources.ApplyResources(this.numT1D72std, "numT1D72std");
            this.numT1D72std.Max = 1000000D;
            this.numT1D72std.Min = -1000000D;
            ((System.Windows.Forms.Control)this.numT1D72std).Name = "numT1D72std";
            this.numT1D72std.Precision = -1;
            this.numT1D72std.Value = null;
            // 
            // lblT1D72std
            // 
            resources.ApplyResources(this.lblT1D72std, "lblT1D72std");
            this.lblT1D72std.Name = "lblT1D72std";
            // 
            // numT1D48std
            // 
            resources.ApplyResources(this.numT1D48std, "numT1D48std");
            this.numT1D48std.Max = 1000000D;
            this.numT1D48std.Min = -1000000D;
            ((System.Windows.Forms.Control)this.numT1D48std).Name = "numT1D48std";
            this.numT1D48std.Precision = -1;
            this.numT1D48std.Value = null;
            // 
            // lblT1D48h
            // 
            resources.ApplyResources(this.lblT1D48h, "lblT1D48h");
            this.lblT1D48h.Name = "lblT1D48h";
            // 
            // numT100D72std
            // 
            resources.ApplyResources(this.numT100D72std, "numT100D72std");
            this.numT100D72std.Max = 1000000D;
            this.numT100D72std.Min = -1000000D;
            ((System.Windows.Forms.Control)this.numT100D72std).Name = "numT100D72std";
            this.numT100D72std.Precision = -1;
            this.numT100D72std.Value = null;
            // 
            // numT100D48std
            // 
            resources.ApplyResources(this.numT100D48std, "numT100D48std");
            this.numT100D48std.Max = 1000000D;
            this.numT100D48std.Min = -1000000D;
            ((System.Windows.Forms.Control)this.numT100D48std).Name = "numT100D48std";
            this.numT100D48std.Precision = -1;
            this.numT100D48std.Value = null;
            // 
            // numT100D24std
            // 
            resources.ApplyResources(this.numT100D24std, "numT100D24std");
            this.numT100D24std.Max = 1000000D;
            this.numT100D24std.Min = -1000000D;
            ((System.Windows.Forms.Control)this.numT100D24std).Name = "numT100D24std";
            this.numT100D24std.Precision = -1;
            this.numT100D24std.Value = null;
            // 
            // numT100D12std
            // 
            resources.ApplyResources(this.numT100D12std, "numT100D12std");
            this.numT100D12std.Max = 1000000D;
            this.numT100D12std.Min = -1000000D;
            ((System.Windows.Forms.Control)this.numT100D12std).Name = "numT100D12std";
            this.numT100D12std.Precision = -1;
            this.numT100D12std.Value = null;
            // 
            // numT100D60min
            // 
            resources.ApplyResources(this.numT100D60min, "numT100D60min");
            this.numT100D60min.Max = 1000000D;
            this.numT100D60min.Min = -1000000D;
            ((System.Windows.Forms.Control)this.numT100D60min).Name = "numT100D60min";
            this.numT100D60min.Precision = -1;
            this.numT100D60min.Value = null;
            // 
            // numT100D15min
            // 
            resources.ApplyResources(this.numT100D15min, "numT100D15min");
            this.numT100D15min.Max = 1000000D;
            this.numT100D15min.Min = -1000000D;
            ((System.Windows.Forms.Control)this.numT100D15min).Name = "numT100D15min";
            this.numT100D15min.Precision = -1;
            this.numT100D15min.Value = null;
            // 
            // lblT100a
            // 
            resources.ApplyResources(this.lblT100a, "lblT100a");
            this.lblT100a.Name = "lblT100a";
            // 
            // lblT1a
            // 
            resources.ApplyResources(this.lblT1a, "lblT1a");
            this.lblT1a.Name = "lblT1a";
            // 
            // txbComment
            // 
            this.txbComment.AcceptsReturn = true;
            resources.ApplyResources(this.txbComment, "txbComment");
            this.txbComment.Name = "txbComment";
            // 
            // gbParameters
            // 
            resources.ApplyResources(this.gbParameters, "gbParameters");
            this.gbParameters.Controls.Add(this.panelSeason);
            this.gbParameters.Controls.Add(this.panelTable);
            this.gbParameters.Controls.Add(this.cmbType);
            this.gbParameters.Controls.Add(this.lblType);
            this.gbParameters.Controls.Add(this.txbComment);
            this.gbParameters.Controls.Add(this.numColumn);
            this.gbParameters.Controls.Add(this.lblColumn);
            this.gbParameters.Controls.Add(this.numLine);
            this.gbParameters.Controls.Add(this.lblLine);
            this.gbParameters.Controls.Add(lblComment);
            this.gbParameters.Controls.Add(this.txtKostraId);
            this.gbParameters.Controls.Add(lblName);
            this.gbParameters.Name = "gbParameters";
            this.gbParameters.TabStop = false;
            // 
            // panelSeason
            // 
            this.panelSeason.Controls.Add(this.lblTimeOfYear);
            this.panelSeason.Controls.Add(this.cmbTimeOfYear);
            resources.ApplyResources(this.panelSeason, "panelSeason");
            this.panelSeason.Name = "panelSeason";
            // 
            // panelTable
            // 
            this.panelTable.Controls.Add(this.lblT1a);
            this.panelTable.Controls.Add(this.lbl15min);
            this.panelTable.Controls.Add(this.numT1D15min);
            this.panelTable.Controls.Add(this.lbl60min);
            this.panelTable.Controls.Add(this.numT1D60min);
            this.panelTable.Controls.Add(this.lblT100a);
            this.panelTable.Controls.Add(this.lbl12h);
            this.panelTable.Controls.Add(this.numT100D72std);
            this.panelTable.Controls.Add(this.numT1D12std);
            this.panelTable.Controls.Add(this.numT100D48std);
            this.panelTable.Controls.Add(this.lbl24h);
            this.panelTable.Controls.Add(this.numT100D24std);
            this.panelTable.Controls.Add(this.numT1D24std);
            this.panelTable.Controls.Add(this.numT100D12std);
            this.panelTable.Controls.Add(this.lblT1D48h);
            this.panelTable.Controls.Add(this.numT100D60min);
            this.panelTable.Controls.Add(this.numT1D48std);
            this.panelTable.Controls.Add(this.numT100D15min);
            this.panelTable.Controls.Add(this.lblT1D72std);
            this.panelTable.Controls.Add(this.numT1D72std);
            resources.ApplyResources(this.panelTable, "panelTable");
            this.panelTable.Name = "panelTable";
            // 
            // cmbType
            // 
            this.cmbType.CanNullValue = false;
            this.cmbType.Domain = null;
            this.cmbType.DomainNamesFilter = null;
            this.cmbType.DomainValuesFilter = null;
            ((System.Windows.Forms.ComboBox)this.cmbType).DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ((System.Windows.Forms.ListControl)this.cmbType).FormattingEnabled = true;
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.MaxViewNames = 8;
            ((System.Windows.Forms.Control)this.cmbType).Name = "cmbType";
            this.cmbType.SelectedDomainIndex = -1;
            this.cmbType.SelectedDomainName = null;
            this.cmbType.SelectedDomainValue = null;
            // 
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Name = "lblType";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.FromArgb(212, 208, 200);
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
            // 
            // lbItems
            // 
            resources.ApplyResources(this.lbItems, "lbItems");
            this.lbItems.FormattingEnabled = true;
            this.lbItems.Name = "lbItems";
            this.lbItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbItems.Sorted = true;
            // 
            // He7KostraControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlListToolbar);
            this.Controls.Add(this.lbItems);
            this.Controls.Add(this.gbParameters);
            this.Name = "He7KostraControl";
            this.gbParameters.ResumeLayout(false);
            this.gbParameters.PerformLayout();
            this.panelSeason.ResumeLayout(false);
            this.panelSeason.PerformLayout();
            this.panelTable.ResumeLayout(false);
            this.panelTable.PerformLayout();
            this.pnlListToolbar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private FOG.Common.FOGTextControl txtKostraId;
        private FOG.Common.FogNumericControl numLine;
        private System.Windows.Forms.Label lblLine;
        private FOG.Common.FogNumericControl numColumn;
        private System.Windows.Forms.Label lblColumn;
        private System.Windows.Forms.Label lblTimeOfYear;
        private FOG.Common.FOGDomainControl cmbTimeOfYear;
        private FOG.Common.FogNumericControl numT1D15min;
        private System.Windows.Forms.Label lbl15min;
        private FOG.Common.FogNumericControl numT1D60min;
        private System.Windows.Forms.Label lbl60min;
        private FOG.Common.FogNumericControl numT1D24std;
        private System.Windows.Forms.Label lbl24h;
        private FOG.Common.FogNumericControl numT1D12std;
        private System.Windows.Forms.Label lbl12h;
        private FOG.Common.FogNumericControl numT1D72std;
        private System.Windows.Forms.Label lblT1D72std;
        private FOG.Common.FogNumericControl numT1D48std;
        private System.Windows.Forms.Label lblT1D48h;
        private FOG.Common.FogNumericControl numT100D72std;
        private FOG.Common.FogNumericControl numT100D48std;
        private FOG.Common.FogNumericControl numT100D24std;
        private FOG.Common.FogNumericControl numT100D12std;
        private FOG.Common.FogNumericControl numT100D60min;
        private FOG.Common.FogNumericControl numT100D15min;
        private System.Windows.Forms.Label lblT100a;
        private System.Windows.Forms.Label lblT1a;
        private System.Windows.Forms.TextBox txbComment;
        private System.Windows.Forms.GroupBox gbParameters;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel pnlListToolbar;
        private System.Windows.Forms.Button btnRename;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox lbItems;
        private System.Windows.Forms.Button btnCopy;
        private FOG.Common.FOGDomainControl cmbType;
        private System.Windows.Forms.Label lblType;
        /// <summary>
        /// These two panels are the only controls whose visibility UpdateVisibility changes.
        /// </summary>
        private System.Windows.Forms.Panel panelTable;
        private System.Windows.Forms.Panel panelSeason;

        #endregion
    }
}
