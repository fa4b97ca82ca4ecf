using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI.DataGrid;
using FOG.Project.SpecificObjects.TabularCommon;

namespace FOG.Project.HystemExtran7.SpecificObjects
{
    /// <summary>
    /// Content of an editor window of special objects (time series, tabular data, cross sections) of the
    /// current project: the kinds of the project's datasets, the objects of the chosen kind, and the values
    /// of the chosen object in a grid laid out by its format (columns and paste rules), beside its chart.
    /// Every change of the values is a command that can be undone; Save stores the changed datasets and
    /// raises OnChangeDatabase. Kinds the datasets do not let edit are shown read-only.
    /// </summary>
    internal abstract class He7SpecialObjectEditor<TItem, TDataset> : IndependentLocalizableControl,
        IFogSpecificDatasetEditor, IDoCommandEngine
        where TItem : class, IFogTableBasedSpecialItem, IDistinguishable, IFogObservableRowProvider
        where TDataset : class, IFogUniqueIdRowProviderDataset<TItem>
    {
        private const int UNDO_STACK_SIZE = 100;

        private readonly List<TDataset> m_datasets = new List<TDataset>();
        private readonly List<TItem> m_items = new List<TItem>();
        private readonly HashSet<TDataset> m_changedDatasets = new HashSet<TDataset>();
        private readonly FogUndoRedoManager m_undoRedoManager = new FogUndoRedoManager(UNDO_STACK_SIZE);
        private readonly FogTabularDataValuesGridMediator m_gridMediator;
        private IBelnoTra m_extension;
        private bool m_isFilling;

        private ComboBox cmbType;
        private ListBox lstItems;
        private DataGridView dgvValues;
        private Panel pnlPointToolbar;
        private Button btnAddRow;
        private Button btnDeleteSelectedRow;
        private Button btnMoveUp;
        private Button btnMoveDown;
        private Panel pnlButtons;
        private Button btnUndo;
        private Button btnRedo;
        private Button btnSave;
        private SplitContainer splitItems;
        private SplitContainer splitValues;

        protected He7SpecialObjectEditor()
        {
            InitializeComponent();
            m_gridMediator = new FogTabularDataValuesGridMediator
            {
                GridStrategy = new FogSpecialObjectTableValuesGridStrategy { DataGrid = dgvValues },
                AddButton = btnAddRow,
                DeleteSelectedButton = btnDeleteSelectedRow,
                MoveUpButton = btnMoveUp,
                MoveDownButton = btnMoveDown,
                CommandEngine = this
            };
            m_gridMediator.Initialize();
            // A value typed into the grid is written into the point by the grid itself, which shows it; the
            // object is told its table changed (not every table hears the changes of its points).
            m_gridMediator.RowValueChanged += (sender, e) =>
            {
                CurrentItem.SetTableModified();
                m_changedDatasets.Add(CurrentDataset);
                ShowInChart(CurrentItem, CurrentLayout, false);
                UpdateButtonsEnabledState();
            };
            UpdateButtonsEnabledState();
        }

        #region For the editors of each kind

        public abstract string Caption { get; }

        /// <summary>
        /// The window that shows this editor.
        /// </summary>
        protected abstract IDockableWindow EditorDockableWindow { get; }

        /// <summary>
        /// The message when the objects can't be read.
        /// </summary>
        protected abstract string LoadErrorMessage { get; }

        /// <summary>
        /// The project's datasets, one for each kind, with their objects read.
        /// </summary>
        protected abstract IEnumerable<TDataset> LoadDatasets(IFogStructure structure);

        protected abstract short GetTypeCode(TDataset dataset);

        protected abstract string GetTypeCaption(TDataset dataset);

        protected abstract bool IsEditable(TDataset dataset);

        protected abstract IFogSpecialObjectTableLayout GetLayout(TDataset dataset, TItem item);

        /// <summary>
        /// Shows the object in the chart; zoomToExtent shows it whole.
        /// </summary>
        protected virtual void ShowInChart(TItem item, IFogSpecialObjectTableLayout layout, bool zoomToExtent)
        {
        }

        /// <summary>
        /// Called when another kind of object is chosen.
        /// </summary>
        protected virtual void OnCurrentTypeChanged()
        {
        }

        /// <summary>
        /// Place of the chart, beside the values.
        /// </summary>
        protected Control ChartPanel
        {
            get { return splitValues.Panel2; }
        }

        #endregion

        #region Current project and object

        protected IFogProject CurrentProject { get; private set; }

        protected TDataset CurrentDataset
        {
            get { return cmbType.SelectedIndex < 0 ? null : m_datasets[cmbType.SelectedIndex]; }
        }

        protected TItem CurrentItem
        {
            get { return lstItems.SelectedIndex < 0 ? null : m_items[lstItems.SelectedIndex]; }
        }

        /// <summary>
        /// Whether the shown object can be changed.
        /// </summary>
        protected bool CanEditCurrentItem
        {
            get { return CurrentItem != null && IsEditable(CurrentDataset); }
        }

        protected IFogSpecialObjectTableLayout CurrentLayout
        {
            get { return CurrentItem == null ? null : GetLayout(CurrentDataset, CurrentItem); }
        }

        protected override IHelpFactory HelpFactory
        {
            get { return m_extension == null ? null : m_extension.HelpFactory; }
        }

        /// <summary>
        /// The editor shows the objects of the application's current project.
        /// </summary>
        public void Initialize(IFogApplication fogApplication, IApplication application)
        {
            m_extension = fogApplication.ExtensionEnvironment.GetExtension(application);
            CurrentProject = ((IFogRepository)m_extension.ProjectRepository).CurrentProject;
            // An editor without a chart (the tabular data's) gives the values the whole width.
            splitValues.Panel2Collapsed = ChartPanel.Controls.Count == 0;
            LoadData();
        }

        /// <summary>
        /// Reads the objects anew, keeping the kind and the object shown.
        /// </summary>
        private void LoadData()
        {
            short? type = CurrentDataset == null ? (short?)null : GetTypeCode(CurrentDataset);
            string id = CurrentItem == null ? null : CurrentItem.ID;
            m_datasets.Clear();
            m_changedDatasets.Clear();
            try
            {
                if (CurrentProject != null)
                    m_datasets.AddRange(LoadDatasets(CurrentProject.Structure));
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
                this.ShowErrorMessage(LoadErrorMessage);
            }

            m_isFilling = true;
            cmbType.Items.Clear();
            cmbType.Items.AddRange(m_datasets.Select(dataset => (object)GetTypeCaption(dataset)).ToArray());
            m_isFilling = false;
            int typeIndex = type == null ? -1 : m_datasets.FindIndex(dataset => GetTypeCode(dataset) == type.Value);
            SelectType(typeIndex < 0 && m_datasets.Count > 0 ? 0 : typeIndex);
            if (id != null)
                SelectItem(m_items.FindIndex(item => item.ID == id));
        }

        private void ReloadUnlessChanged()
        {
            if (m_changedDatasets.Count == 0)
                LoadData();
        }

        private void SelectType(int index)
        {
            if (cmbType.SelectedIndex == index)
                FillItems();
            else
                cmbType.SelectedIndex = index;
        }

        private void FillItems()
        {
            m_items.Clear();
            if (CurrentDataset != null)
                m_items.AddRange(CurrentDataset.Items);
            m_isFilling = true;
            lstItems.Items.Clear();
            lstItems.Items.AddRange(m_items.Select(item => (object)item.ID).ToArray());
            m_isFilling = false;
            OnCurrentTypeChanged();
            SelectItem(m_items.Count > 0 ? 0 : -1);
        }

        private void SelectItem(int index)
        {
            if (lstItems.SelectedIndex == index)
                ShowCurrentItem();
            else
                lstItems.SelectedIndex = index;
        }

        /// <summary>
        /// Shows the first object the condition finds, in the kind shown first, then in the others.
        /// </summary>
        private void SelectItem(Func<TItem, bool> condition)
        {
            foreach (TDataset dataset in m_datasets.OrderBy(dataset => dataset == CurrentDataset ? 0 : 1).ToList())
            {
                TItem found = dataset.Items.FirstOrDefault(condition);
                if (found != null)
                {
                    SelectType(m_datasets.IndexOf(dataset));
                    SelectItem(m_items.IndexOf(found));
                    return;
                }
            }
        }

        private void ShowCurrentItem()
        {
            // Commands done on another object can't be undone on this one.
            m_undoRedoManager.Reset();
            bool editable = CanEditCurrentItem;
            dgvValues.ReadOnly = !editable;
            pnlPointToolbar.Enabled = editable;
            RefillValues(true);
        }

        private void RefillValues(bool zoomToExtent)
        {
            IFogSpecialObjectTableLayout layout = CurrentLayout;
            if (layout != null)
                m_gridMediator.UpdateValuesForCurrentFormat(CurrentItem, layout);
            else
                dgvValues.DataSource = null;
            ShowInChart(CurrentItem, layout, zoomToExtent);
            UpdateButtonsEnabledState();
        }

        private void OnValuesChanged(bool zoomToExtent)
        {
            m_changedDatasets.Add(CurrentDataset);
            RefillValues(zoomToExtent);
        }

        private void UpdateButtonsEnabledState()
        {
            btnUndo.Enabled = m_undoRedoManager.CanUndo();
            btnRedo.Enabled = m_undoRedoManager.CanRedo();
            btnSave.Enabled = m_changedDatasets.Count > 0;
        }

        #endregion

        #region Changing the values

        /// <summary>
        /// Does the command on the shown object as one step to undo; scaling shows the object whole
        /// afterwards.
        /// </summary>
        public void DoCommand(IDoCommand command, bool scaling)
        {
            DoCommands(new[] { command }, scaling);
        }

        /// <summary>
        /// Does the commands as one step to undo; a command that fails takes back those done before it.
        /// </summary>
        protected void DoCommands(IEnumerable<IDoCommand> commands, bool scaling)
        {
            if (!CanEditCurrentItem)
                return;
            foreach (IDoCommand command in commands)
            {
                if (!m_undoRedoManager.Do(command))
                    break;
            }
            m_undoRedoManager.Commit();
            OnValuesChanged(scaling);
        }

        private void btnUndo_Click(object sender, EventArgs e)
        {
            m_undoRedoManager.Undo();
            OnValuesChanged(false);
        }

        private void btnRedo_Click(object sender, EventArgs e)
        {
            m_undoRedoManager.Redo();
            OnValuesChanged(false);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Save();
            }
            catch (Exception ex)
            {
                this.ShowUnknownErrorMessage(ex);
            }
        }

        /// <summary>
        /// Stores the changed datasets and tells of each stored.
        /// </summary>
        private void Save()
        {
            if (dgvValues.IsCurrentCellInEditMode)
                dgvValues.EndEdit();
            foreach (TDataset dataset in m_changedDatasets.ToList())
            {
                // False when no row of the dataset differs from the stored one.
                bool saved = dataset.SaveData();
                m_changedDatasets.Remove(dataset);
                if (saved)
                    OnDatabaseChanged(GetTypeCode(dataset), dataset == CurrentDataset && CurrentItem != null ? CurrentItem.ID : null);
            }
            UpdateButtonsEnabledState();
        }

        #endregion

        #region IFogSpecificDatasetEditor

        [Browsable(false)]
        [field: NonSerialized]
        public event DatasetChanged OnChangeDatabase;

        protected void OnDatabaseChanged(short type, string id)
        {
            DatasetChanged handlers = OnChangeDatabase;
            if (handlers != null)
            {
                try
                {
                    handlers(type, id);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Shows or hides the editor's window; shown, it reads the objects anew unless some are changed.
        /// </summary>
        public void ShowWindow(bool value)
        {
            if (value)
                ReloadUnlessChanged();
            EditorDockableWindow.Show(value);
        }

        /// <summary>
        /// Shows the object of the object ID.
        /// </summary>
        public void ShowWindow(int oid)
        {
            ReloadUnlessChanged();
            SelectItem(item => item.Row.OID == oid);
            EditorDockableWindow.Show(true);
        }

        /// <summary>
        /// Shows the objects of the kind.
        /// </summary>
        public void ShowWindow(short type)
        {
            ReloadUnlessChanged();
            int index = m_datasets.FindIndex(dataset => GetTypeCode(dataset) == type);
            if (index >= 0)
                SelectType(index);
            EditorDockableWindow.Show(true);
        }

        /// <summary>
        /// Shows the object of the ID; an empty ID only shows the window.
        /// </summary>
        public void ShowWindow(string id)
        {
            ReloadUnlessChanged();
            if (!string.IsNullOrEmpty(id))
                SelectItem(item => item.ID == id);
            EditorDockableWindow.Show(true);
        }

        #endregion

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isFilling)
                FillItems();
        }

        private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_isFilling)
                ShowCurrentItem();
        }

        private void InitializeComponent()
        {
            cmbType = new ComboBox();
            lstItems = new ListBox();
            dgvValues = new DataGridView();
            pnlPointToolbar = new Panel();
            btnAddRow = new Button();
            btnDeleteSelectedRow = new Button();
            btnMoveUp = new Button();
            btnMoveDown = new Button();
            pnlButtons = new Panel();
            btnUndo = new Button();
            btnRedo = new Button();
            btnSave = new Button();
            splitItems = new SplitContainer();
            splitValues = new SplitContainer();
            ((ISupportInitialize)dgvValues).BeginInit();
            ((ISupportInitialize)splitItems).BeginInit();
            ((ISupportInitialize)splitValues).BeginInit();
            splitItems.SuspendLayout();
            splitValues.SuspendLayout();
            SuspendLayout();
            //
            // cmbType
            //
            cmbType.Dock = DockStyle.Top;
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbType.Name = "cmbType";
            cmbType.SelectedIndexChanged += cmbType_SelectedIndexChanged;
            //
            // lstItems
            //
            lstItems.Dock = DockStyle.Fill;
            lstItems.IntegralHeight = false;
            lstItems.Name = "lstItems";
            lstItems.SelectedIndexChanged += lstItems_SelectedIndexChanged;
            //
            // dgvValues
            //
            dgvValues.AllowUserToAddRows = false;
            dgvValues.AllowUserToDeleteRows = false;
            dgvValues.Dock = DockStyle.Fill;
            dgvValues.Name = "dgvValues";
            dgvValues.RowHeadersWidth = 24;
            //
            // pnlPointToolbar
            //
            pnlPointToolbar.Dock = DockStyle.Right;
            pnlPointToolbar.Name = "pnlPointToolbar";
            pnlPointToolbar.Width = 30;
            AddToolbarButton(btnAddRow, "btnAddRow", "+", 3);
            AddToolbarButton(btnDeleteSelectedRow, "btnDeleteSelectedRow", "-", 31);
            AddToolbarButton(btnMoveUp, "btnMoveUp", "\u25B2", 59);
            AddToolbarButton(btnMoveDown, "btnMoveDown", "\u25BC", 87);
            //
            // btnUndo, btnRedo, btnSave
            //
            btnUndo.Name = "btnUndo";
            btnUndo.Text = "\u21B6";
            btnUndo.SetBounds(3, 3, 30, 23);
            btnUndo.Click += btnUndo_Click;
            btnRedo.Name = "btnRedo";
            btnRedo.Text = "\u21B7";
            btnRedo.SetBounds(36, 3, 30, 23);
            btnRedo.Click += btnRedo_Click;
            btnSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnSave.Name = "btnSave";
            btnSave.Text = Common.Properties.Resources.SAVE_CAPTION;
            btnSave.SetBounds(pnlButtons.Width - 78, 3, 75, 23);
            btnSave.Click += btnSave_Click;
            //
            // pnlButtons
            //
            pnlButtons.Controls.Add(btnUndo);
            pnlButtons.Controls.Add(btnRedo);
            pnlButtons.Controls.Add(btnSave);
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 29;
            pnlButtons.Name = "pnlButtons";
            //
            // splitValues: the values beside the chart
            //
            splitValues.Dock = DockStyle.Fill;
            splitValues.Name = "splitValues";
            splitValues.Panel1.Controls.Add(dgvValues);
            splitValues.Panel1.Controls.Add(pnlPointToolbar);
            //
            // splitItems: the objects beside their values
            //
            splitItems.Dock = DockStyle.Fill;
            splitItems.Name = "splitItems";
            splitItems.Panel1.Controls.Add(lstItems);
            splitItems.Panel2.Controls.Add(splitValues);
            splitItems.FixedPanel = FixedPanel.Panel1;
            //
            // He7SpecialObjectEditor
            //
            Controls.Add(splitItems);
            Controls.Add(cmbType);
            Controls.Add(pnlButtons);
            Name = GetType().Name;
            Size = new System.Drawing.Size(600, 300);
            ((ISupportInitialize)dgvValues).EndInit();
            ((ISupportInitialize)splitItems).EndInit();
            ((ISupportInitialize)splitValues).EndInit();
            splitItems.ResumeLayout(false);
            splitValues.ResumeLayout(false);
            ResumeLayout(true);
            // The objects take a narrow column; the values and the chart share the rest.
            splitItems.SplitterDistance = 120;
            splitValues.SplitterDistance = splitValues.Width / 2;
            // F1 shows the editor's help.
            SubscribeOnKeyDown(this);
        }

        private void AddToolbarButton(Button button, string name, string text, int top)
        {
            button.Name = name;
            button.Text = text;
            button.SetBounds(3, top, 24, 24);
            pnlPointToolbar.Controls.Add(button);
        }
    }
}
