/*
 * Provides a WinForms page for editing named cross-section lists, and the dataset that stores
 * those lists. The left side holds a list box with add, delete, rename and copy buttons. The right
 * side holds a panel where rows from a fixed catalogue of predefined sections are appended to the
 * grid of the selected list. The constructor binds grid columns and builds the list mediator, and
 * OnLoad then hands them the parameter set's dataset and the shared catalogue. Each ItemChanged
 * event points the user grid at the newly current list. The dataset class creates list items from
 * rows and calls UpdateListChanges on every list before saving.
 */
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.CrossSectionLists
{
    using Interfaces;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using Common;
    using FOG.Project.GUI;
    using FOG.Project.GUI.DataGrid;
    using FOG.Project.GUI.RowProviderStrategies;
    using Properties;
    using FOG.Project.SpecificObjects.Parameters;

    #region Class He7CrossSectionListsControl

    /// <summary>
    /// Parameter page whose data comes from ParameterSet, which must be an
    /// IHe7CrossSectionListsParameterSet, and whose help topic comes from HelpCode.
    /// </summary>
    internal class He7CrossSectionListsControl : FogParameterControl, IFogParameterControlHelpCode
    {
        /// <summary>
        /// Closes the generic mediator over IHe7CrossSectionList so it can be created with an
        /// object initializer; it adds no behaviour of its own.
        /// </summary>
        class He7CrossSectionListsListToControlMediator :
              FogParametersListToControlMediator<IHe7CrossSectionList>
        {
            #region Constructors

            public He7CrossSectionListsListToControlMediator()
            {
            }

            #endregion
        }

        #region Fields

        /// <summary>
        /// Drives the left grid of catalogue sections, which is filled once in OnLoad and never
        /// edited.
        /// </summary>
        private readonly PredefinedCrossSectionsGridStrategy   m_predefinedCrossSectionsGridStrategy;
        /// <summary>
        /// Drives the right grid, which shows and edits the sections of whichever list is current
        /// in the mediator.
        /// </summary>
        private readonly UserCrossSectionsGridStrategy         m_selectedCrossSectionsGridStrategy;
        /// <summary>
        /// Couples the list box and its buttons with the name and comment boxes, and reports
        /// selection changes through ListMediator.ItemChanged.
        /// </summary>
        private readonly He7CrossSectionListsListToControlMediator m_mediator;

        private IContainer components;
        private TextBox txbComment;
        private FOGTextControl txtCrossSectionListId;
        private DataGridView dgrUserCrossSections;
        private DataGridView dgrAvailableCrossSections;
        private Button btnSelect;
        private Label lblSelectedCrossSections;
        private Label lblAvailableCrossSections;
        private ImageList imageList;
        private Panel pnlListToolbar;
        private Button btnRename;
        private Button btnDelete;
        private Button btnAdd;
        private ListBox lbItems;
        private ToolTip toolTip;
        private He7CrossSectionListBindingSource bsCrossSectionListItems;
        private DataGridViewTextBoxColumn colAvailableType;
        private DataGridViewTextBoxColumn colAvailableHeight;
        private DataGridViewTextBoxColumn colAvailableWidth;
        private DataGridViewComboBoxColumn colSelectedType;
        private DataGridViewTextBoxColumn colHeight;
        private DataGridViewTextBoxColumn colWidth;
        private Button btnCopy;
        private Panel pnlSectionSelection;

        #endregion

        #region Constructors

        /// <summary>
        /// The designer controls must exist before the strategies and mediator are built, because
        /// those objects keep references to the grids, columns, buttons and text boxes.
        /// </summary>
        public He7CrossSectionListsControl()
        {
            InitializeComponent();

            // Every native type name is collected once here and becomes the choice list of the
            // editable type column in the user grid.
            var typeNames = new He7NativeCrossSectionTypeNames().GetAllNames().ToArray();
            m_predefinedCrossSectionsGridStrategy = new PredefinedCrossSectionsGridStrategy
            {
                DataGrid = dgrAvailableCrossSections
            };
            // The catalogue columns use plain string columns without a lookup, because these cells
            // are read-only in the designer.
            m_predefinedCrossSectionsGridStrategy.BindToColumn(colAvailableType, listItem => listItem.TypeName, new FogSpecialObjectTableStringColumn());
            m_predefinedCrossSectionsGridStrategy.BindToColumn(colAvailableHeight, listItem => listItem.Height, new FogSpecialObjectTableStringColumn());
            m_predefinedCrossSectionsGridStrategy.BindToColumn(colAvailableWidth, listItem => listItem.Width, new FogSpecialObjectTableStringColumn());

            // Unlike the catalogue grid, this strategy also receives the combo-box column and a
            // lookup initializer, so the type cell offers a fixed set of choices.
            m_selectedCrossSectionsGridStrategy =  new UserCrossSectionsGridStrategy
            {
                DataGrid = dgrUserCrossSections,
                TypeColumn = colSelectedType,
                LookupInitializer = FogTableColumnLookupEmptyInitializer.Instance
            };
            // The lookup built from typeNames restricts the type cell to the native cross-section
            // type names.
            m_selectedCrossSectionsGridStrategy.BindToColumn(colSelectedType, listItem => listItem.TypeName, new FogSpecialObjectTableStringColumn { Lookup = new FogTableColumnLookupFromList(typeNames) });
            m_selectedCrossSectionsGridStrategy.BindToColumn(colHeight, listItem => listItem.Height   , new FogSpecialObjectTableStringColumn());
            m_selectedCrossSectionsGridStrategy.BindToColumn(colWidth , listItem => listItem.Width    , new FogSpecialObjectTableStringColumn());

            // The list mediator owns the item buttons and the list box, and new names are
            // requested through a dialog with the text from INPUT_NEW_ITEM_NAME.
            m_mediator = new He7CrossSectionListsListToControlMediator
            {
                ListMediator = new DatasetItemListMediator<IHe7CrossSectionList>
                {
                    AddButton            = btnAdd,
                    DeleteButton         = btnDelete,
                    RenameButton         = btnRename,
                    CopyButton           = btnCopy,
                    ItemsList            = lbItems,
                    NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7CrossSectionList>(){NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME}
                },
                ItemControlsMediator = new FogDataItemControlMediator<IHe7CrossSectionList>()
            };

            m_mediator.ListMediator.ItemRenamed += ListMediatorOnItemRenamed;
            var ic = m_mediator.ItemControlsMediator;
            // Each binding pairs a read lambda, which copies from the item into the box, with a
            // write lambda, which copies from the box into the item; the designer marks the name
            // box read-only and not editable.
            ic.BindTextBoxToProperty(txtCrossSectionListId, (textbox, item) => textbox.Text = item.Name   , (textbox, item) => item.Name    = textbox.Text);
            ic.BindTextBoxToProperty(txbComment           , (textbox, item) => textbox.Text = item.Comment, (textbox, item) => item.Comment = textbox.Text);

            // Keeps the right-hand panel in step with the selection, and Dispose removes this
            // subscription again.
            m_mediator.ListMediator.ItemChanged += ListMediator_ItemChanged;
        }

        #endregion

        /// <summary>
        /// The ItemChanged handler is detached before the disposing check, so it is removed whether
        /// Dispose is called explicitly or from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            m_mediator.ListMediator.ItemChanged -= ListMediator_ItemChanged;
            if (disposing)
            {
                // ReSharper disable once PossibleNullReferenceException
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Properties

        /// <summary>
        /// Casts on every access, so a ParameterSet of any other type raises InvalidCastException
        /// here.
        /// </summary>
        private IFogUniqueIdRowProviderDataset<IHe7CrossSectionList> Dataset
        {
            get { return ((IHe7CrossSectionListsParameterSet)ParameterSet).Dataset; }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The order matters: both strategies are initialized before the catalogue is assigned, and
        /// the mediator gets DefaultItemId, Dataset and MaxIdLength before Initialize. Any
        /// exception is shown in a message box and is not rethrown, which leaves the page partly
        /// set up.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                m_predefinedCrossSectionsGridStrategy.Initialize();
                m_selectedCrossSectionsGridStrategy  .Initialize();
                // The catalogue is the static, lazily built collection from the dataset class,
                // shared by every instance of this page.
                m_predefinedCrossSectionsGridStrategy.Items = He7CrossSectionListsDataset.DefaultItems;
                m_predefinedCrossSectionsGridStrategy.UpdateValues();

                m_mediator.DefaultItemId = DefaultItemId;
                m_mediator.Dataset       = Dataset;
                m_mediator.MaxIdLength   = ParameterSet.MaxIdLength;
                m_mediator.Initialize();

                // Initialize may not raise ItemChanged for the first selection, so the right-hand
                // panel is synced explicitly once here.
                UpdateControlBySelectedItem();
            }
            catch(Exception exception)
            {
                CommonUtils.ShowUnknownErrorMessage(this, exception);
            }
        }

        private void ListMediator_ItemChanged(object sender, EventArgs e)
        {
            UpdateControlBySelectedItem();
        }

        /// <summary>
        /// With no current list, the whole selection panel is disabled and the user grid strategy
        /// receives null, so neither grid can be used until a list is chosen.
        /// </summary>
        private void UpdateControlBySelectedItem()
        {
            pnlSectionSelection.Enabled = m_mediator.ListMediator.CurrentItem != null;

            m_selectedCrossSectionsGridStrategy.CrossSectionList = m_mediator.ListMediator.CurrentItem;
            m_selectedCrossSectionsGridStrategy.UpdateValues();
        }

        /// <summary>
        /// Hands the rows selected in the catalogue grid, as returned by SelectedItemsCopy, to the
        /// user grid strategy, which appends them to the current list.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            m_selectedCrossSectionsGridStrategy.AddItems(m_predefinedCrossSectionsGridStrategy.SelectedItemsCopy);
        }

        /// <summary>
        /// Instead of letting the grid report a failed value, this writes the string "0" into the
        /// offending cell and sets Cancel. For example, typing text into the height cell leaves "0"
        /// in that cell.
        /// </summary>
        private void dgrUserCrossSections_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            dgrUserCrossSections.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "0";
            e.Cancel = true;
        }

        #endregion

        #region IFogParameterControlHelpCode Members

        /// <summary>
        /// Links this page to the help entry ParameterProfillisten.
        /// </summary>
        public FogHelpCodes HelpCode => FogHelpCodes.ParameterProfillisten;

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. The user grid leaves only colWidth read-only, so type and height can be
        /// edited there. The catalogue grid selects whole rows, which supplies SelectedItemsCopy.
        /// The list box is sorted and allows extended multi-selection.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            Label lblComment;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(He7CrossSectionListsControl));
            txbComment = new TextBox();
            txtCrossSectionListId = new FOGTextControl(components);
            dgrUserCrossSections = new DataGridView();
            colSelectedType = new DataGridViewComboBoxColumn();
            colHeight = new DataGridViewTextBoxColumn();
            colWidth = new DataGridViewTextBoxColumn();
            dgrAvailableCrossSections = new DataGridView();
            colAvailableType = new DataGridViewTextBoxColumn();
            colAvailableHeight = new DataGridViewTextBoxColumn();
            colAvailableWidth = new DataGridViewTextBoxColumn();
            btnSelect = new Button();
            lblSelectedCrossSections = new Label();
            lblAvailableCrossSections = new Label();
            imageList = new ImageList(components);
            pnlListToolbar = new Panel();
            btnCopy = new Button();
            btnRename = new Button();
            btnDelete = new Button();
            btnAdd = new Button();
            lbItems = new ListBox();
            toolTip = new ToolTip(components);
            bsCrossSectionListItems = new He7CrossSectionListBindingSource(components);
            pnlSectionSelection = new Panel();
            lblComment = new Label();
            Label lblName = new Label();
            ((ISupportInitialize)dgrUserCrossSections).BeginInit();
            ((ISupportInitialize)dgrAvailableCrossSections).BeginInit();
            pnlListToolbar.SuspendLayout();
            ((ISupportInitialize)bsCrossSectionListItems).BeginInit();
            pnlSectionSelection.SuspendLayout();
            SuspendLayout();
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
            // txbComment
            // 
            txbComment.AcceptsReturn = true;
            resources.ApplyResources(txbComment, "txbComment");
            txbComment.Name = "txbComment";
            // 
            // txtCrossSectionListId
            // 
            resources.ApplyResources(txtCrossSectionListId, "txtCrossSectionListId");
            txtCrossSectionListId.Editable = false;
            txtCrossSectionListId.Name = "txtCrossSectionListId";
            txtCrossSectionListId.ReadOnly = true;
            txtCrossSectionListId.Value = "";
            // 
            // dgrUserCrossSections
            // 
            resources.ApplyResources(dgrUserCrossSections, "dgrUserCrossSections");
            dgrUserCrossSections.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgrUserCrossSections.Columns.AddRange(new DataGridViewColumn[] { colSelectedType, colHeight, colWidth });
            dgrUserCrossSections.Name = "dgrUserCrossSections";
            dgrUserCrossSections.DataError += dgrUserCrossSections_DataError;
            // 
            // colSelectedType
            // 
            colSelectedType.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colSelectedType.FillWeight = 70F;
            resources.ApplyResources(colSelectedType, "colSelectedType");
            colSelectedType.Name = "colSelectedType";
            // 
            // colHeight
            // 
            colHeight.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colHeight.DataPropertyName = "Height";
            colHeight.FillWeight = 50F;
            resources.ApplyResources(colHeight, "colHeight");
            colHeight.Name = "colHeight";
            // 
            // colWidth
            // 
            colWidth.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colWidth.DataPropertyName = "Width";
            colWidth.FillWeight = 50F;
            resources.ApplyResources(colWidth, "colWidth");
            colWidth.Name = "colWidth";
            colWidth.ReadOnly = true;
            // 
            // dgrAvailableCrossSections
            // 
            resources.ApplyResources(dgrAvailableCrossSections, "dgrAvailableCrossSections");
            dgrAvailableCrossSections.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgrAvailableCrossSections.Columns.AddRange(new DataGridViewColumn[] { colAvailableType, colAvailableHeight, colAvailableWidth });
            dgrAvailableCrossSections.Name = "dgrAvailableCrossSections";
            dgrAvailableCrossSections.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // colAvailableType
            // 
            colAvailableType.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(colAvailableType, "colAvailableType");
            colAvailableType.Name = "colAvailableType";
            colAvailableType.ReadOnly = true;
            // 
            // colAvailableHeight
            // 
            colAvailableHeight.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colAvailableHeight.FillWeight = 70F;
            resources.ApplyResources(colAvailableHeight, "colAvailableHeight");
            colAvailableHeight.Name = "colAvailableHeight";
            colAvailableHeight.ReadOnly = true;
            // 
            // colAvailableWidth
            // 
            colAvailableWidth.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colAvailableWidth.FillWeight = 70F;
            resources.ApplyResources(colAvailableWidth, "colAvailableWidth");
            colAvailableWidth.Name = "colAvailableWidth";
            colAvailableWidth.ReadOnly = true;
            // 
            // btnSelect
            // 
            resources.ApplyResources(btnSelect, "btnSelect");
            btnSelect.Name = "btnSelect";
            btnSelect.UseVisualStyleBackColor = true;
            btnSelect.Click += btnSelect_Click;
            // 
            // lblSelectedCrossSections
            // 
            resources.ApplyResources(lblSelectedCrossSections, "lblSelectedCrossSections");
            lblSelectedCrossSections.Name = "lblSelectedCrossSections";
            // 
            // lblAvailableCrossSections
            // 
            resources.ApplyResources(lblAvailableCrossSections, "lblAvailableCrossSections");
            lblAvailableCrossSections.Name = "lblAvailableCrossSections";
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
            // pnlListToolbar
            // 
            resources.ApplyResources(pnlListToolbar, "pnlListToolbar");
            pnlListToolbar.Controls.Add(btnCopy);
            pnlListToolbar.Controls.Add(btnRename);
            pnlListToolbar.Controls.Add(btnDelete);
            pnlListToolbar.Controls.Add(btnAdd);
            pnlListToolbar.Name = "pnlListToolbar";
            // 
            // btnCopy
            // 
            resources.ApplyResources(btnCopy, "btnCopy");
            btnCopy.ImageList = imageList;
            btnCopy.Name = "btnCopy";
            toolTip.SetToolTip(btnCopy, resources.GetString("btnCopy.ToolTip"));
            btnCopy.UseVisualStyleBackColor = true;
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
            // lbItems
            // 
            resources.ApplyResources(lbItems, "lbItems");
            lbItems.FormattingEnabled = true;
            lbItems.Name = "lbItems";
            lbItems.SelectionMode = SelectionMode.MultiExtended;
            lbItems.Sorted = true;
            // 
            // bsCrossSectionListItems
            // 
            bsCrossSectionListItems.DataSource = typeof(He7CrossSectionListItem);
            // 
            // pnlSectionSelection
            // 
            resources.ApplyResources(pnlSectionSelection, "pnlSectionSelection");
            pnlSectionSelection.Controls.Add(lblAvailableCrossSections);
            pnlSectionSelection.Controls.Add(lblSelectedCrossSections);
            pnlSectionSelection.Controls.Add(btnSelect);
            pnlSectionSelection.Controls.Add(dgrAvailableCrossSections);
            pnlSectionSelection.Controls.Add(dgrUserCrossSections);
            pnlSectionSelection.Name = "pnlSectionSelection";
            // 
            // He7CrossSectionListsControl
            // 
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlSectionSelection);
            Controls.Add(pnlListToolbar);
            Controls.Add(lbItems);
            Controls.Add(lblComment);
            Controls.Add(txbComment);
            Controls.Add(txtCrossSectionListId);
            Controls.Add(lblName);
            Name = "He7CrossSectionListsControl";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize)dgrUserCrossSections).EndInit();
            ((ISupportInitialize)dgrAvailableCrossSections).EndInit();
            pnlListToolbar.ResumeLayout(false);
            ((ISupportInitialize)bsCrossSectionListItems).EndInit();
            pnlSectionSelection.ResumeLayout(false);
            pnlSectionSelection.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Holds the stored cross-section lists. Every item is created as He7CrossSectionList, which
    /// the cast in OnSaving relies on.
    /// </summary>
    internal sealed class He7CrossSectionListsDataset : He7IndependentSpecificObjectDataset<IHe7CrossSectionList>
    {
        #region Fields

        /// <summary>
        /// Cache behind DefaultItems. It is static, so one catalogue is shared by all datasets and
        /// controls, and it stays null until the first read.
        /// </summary>
        internal static ReadOnlyCollection<He7CrossSectionListItem> m_defaultItems;

        #endregion

        #region Constructors

        public He7CrossSectionListsDataset(IFogStructure structure) : base(structure)
        {
        }

        #endregion

        #region Base Class Overridden

        /// <summary>
        /// Element name that this dataset reports to its base class.
        /// </summary>
        protected override string ElementName => "CrossSectionLists";


        /// <summary>
        /// Runs before saving and calls UpdateListChanges on every list. An item that is not a
        /// He7CrossSectionList would throw InvalidCastException here.
        /// </summary>
        protected override void OnSaving()
        {
            foreach (var item in Items)
                ((He7CrossSectionList)item).UpdateListChanges();
        }

        /// <summary>
        /// No work is needed after saving.
        /// </summary>
        protected override void OnSaved()
        {
        }

        /// <summary>
        /// Every new item wraps the row supplied by the base class, which keeps the cast in
        /// OnSaving valid for items made here.
        /// </summary>
        protected override IHe7CrossSectionList CreateNewItem(IFogRow newItemFogRow)
        {
            return new He7CrossSectionList(newItemFogRow);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Built on the first read and reused afterwards. It holds 34 circles, made of 14 sizes
        /// from 100 to 1000 and 20 sizes from 1200 to 5000 in steps of 200, plus 8 egg and 8
        /// horseshoe sections, for 50 entries. Width is never set, so each entry keeps the default
        /// value of He7CrossSectionListItem.
        /// </summary>
        internal static ReadOnlyCollection<He7CrossSectionListItem> DefaultItems
        {
            get
            {
                // The ReadOnlyCollection prevents adding or removing entries, but the item objects
                // themselves stay mutable.
                if (m_defaultItems == null)
                    m_defaultItems = new ReadOnlyCollection<He7CrossSectionListItem>(new He7CrossSectionListItem[]
                    {
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 100 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 125 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 150 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 200 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 250 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 300 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 350 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 400 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 500 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 600 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 700 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 800 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 900 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 1000 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 1200 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 1400 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 1600 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 1800 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 2000 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 2200 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 2400 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 2600 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 2800 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 3000 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 3200 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 3400 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 3600 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 3800 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 4000 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 4200 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 4400 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 4600 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 4800 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Circle, Height = 5000 },

                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Egg, Height = 750 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Egg, Height = 900 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Egg, Height = 1050 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Egg, Height = 1200 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Egg, Height = 1350 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Egg, Height = 1500 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Egg, Height = 1800 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Egg, Height = 2100 },

                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Horseshoe, Height = 1200 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Horseshoe, Height = 1350 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Horseshoe, Height = 1500 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Horseshoe, Height = 1800 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Horseshoe, Height = 2100 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Horseshoe, Height = 2400 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Horseshoe, Height = 2700 },
                        new He7CrossSectionListItem { Type = He7NativeCrossSectionType.Horseshoe, Height = 3000 },
                    });

                return m_defaultItems;
            }
        }

        #endregion
    }
}
