/*
 * Edits a list of 2D ground classes. A list mediator connects the add, delete, rename and copy
 * buttons and the list box to the dataset. An item mediator binds the ID, the
 * water-level-dependent flag, the Manning-Strickler value and the description to the selected
 * item. OnLoad gives the dataset to the mediator and initializes it. The nested mediator then
 * re-validates on every item or property change. The checkbox decides which Manning-Strickler
 * input is enabled. After the tabular editor closes, its points are sorted by water level and
 * near-duplicate levels are removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.FOG2DTools.Utilities;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.SpecificObjects.TabularData;
using FOG.Project.SpecificObjects.Parameters;
namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Groundclass2D
{
    internal class He7Groundclass2DControl : FogParameterControl, IFogParameterControlHelpCode, IFogStructureAware
    {
        /// <summary>
        /// Owns both the list mediator and the item mediator; created in the constructor,
        /// configured with data in OnLoad.
        /// </summary>
        private readonly He7GroundClass2DControlMediator m_mediator;
        /// <summary>
        /// Holds the error markers, which ValidateControl clears and sets again on each run.
        /// </summary>
        private readonly ErrorProvider m_errorProvider;

        private IContainer components;
        private Panel panel1;
        private Button btnRename;
        private Button btnDelete;
        private Button btnAdd;
        private Label label2;
        private Label label1;
        private Label labelID;
        private TextBox textBoxWorkDirectory;
        private FogNumericControl numManningStrickler;
        private FogNumericControl numID;
        private ListBox lbItems;
        private ImageList imageList;
        private ToolTip toolTip;
        private Button btnCopy;
        private CheckBox chkIsManningStricklerWaterlevelDependent;
        private Label label3;
        private Panel pnlConstManningStrickler;
        private Panel pnlManningStricklerWaterlevelDependent;
        private Button btnEditTabularData;

        public He7Groundclass2DControl()
        {
            InitializeComponent();
            m_errorProvider = new ErrorProvider();
            m_mediator = new He7GroundClass2DControlMediator(this);
            // Adding, deleting, renaming and copying items all go through this mediator; new names
            // are checked by GroundClassValidator.
            m_mediator.ListMediator = new DatasetItemListMediator<IHe7Groundclass2D>
            {
                AddButton = btnAdd,
                DeleteButton = btnDelete,
                RenameButton = btnRename,
                CopyButton = btnCopy,
                ItemsList = lbItems,
                NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7Groundclass2D>
                {
                    NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME
                },
                NameValidator = new GroundClassValidator()
            };

            var itemMediator = new FogDataItemControlMediator<IHe7Groundclass2D>();
            m_mediator.ItemControlsMediator = itemMediator;

            // The control value is turned into a string and then into a nullable int, so an empty
            // value becomes a null ClassID.
            itemMediator.BindNumericControlToProperty(numID,
                (numericControl, item) => numericControl.Value = item.ClassID,
                (numericControl, item) => item.ClassID = ConversionTools.ConvertStringToNullable<int>(numericControl.Value.ToString()));

            // A null flag on the item shows as unchecked.
            itemMediator.BindCheckBoxToProperty(chkIsManningStricklerWaterlevelDependent,
                (checkBox   , item) => checkBox.Checked = item.IsManningStricklerWaterlevelDependent.GetValueOrDefault(),
                (checkBox , item) => item.IsManningStricklerWaterlevelDependent = checkBox.Checked);

            itemMediator.BindNumericControlToProperty(numManningStrickler,
                (numericControl, item) => numericControl.Value = item.ManningStricklerValue,
                (numericControl, item) => item.ManningStricklerValue = (double?)numericControl.Value);

            itemMediator.BindTextBoxToProperty(textBoxWorkDirectory,
                (textbox, item) => textbox.Text = item.Description,
                (textbox, item) => item.Description = textbox.Text);
        }

        protected override void SelectDefaultItem()
        {
            // The default id must be set on the mediator before it selects, or it would select
            // using a stale id.
            m_mediator.DefaultItemId = DefaultItemId;
            m_mediator.SelectDefaultItem();
        }

        /// <summary>
        /// Direct cast: a ParameterSet of another type throws here, and OnLoad's catch reports it.
        /// </summary>
        private IFogUniqueIdRowProviderDataset<IHe7Groundclass2D> Dataset => ((IHe7Groundclass2DParameterSet)ParameterSet).Dataset;

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // All inputs must be assigned before Initialize, which uses them to fill the list.
                m_mediator.DefaultItemId = DefaultItemId;
                m_mediator.Dataset = Dataset;
                m_mediator.MaxIdLength = ParameterSet.MaxIdLength;
                m_mediator.Initialize();
                // Makes the panel states match the checkbox value the first item just loaded.
                UpdatePanelsEnabledState();
            }
            catch (Exception exception)
            {
                // Any failure during loading is shown to the user rather than thrown out of
                // OnLoad.
                CommonUtils.ShowUnknownErrorMessage(this, exception);
            }
        }

        /// <summary>
        /// Проверяет значения на корректность и отображает ошибки.
        /// </summary>
        private void ValidateControl()
        {
            m_errorProvider.Clear();
            IHe7Groundclass2D item = m_mediator.CurrentItem;
            if (item == null)
            {
                return;
            }
            // The result is not used; an error marker on the control is the only effect.
            ValidateRange(numManningStrickler, item.ManningStricklerValue, 1.0, 200.0);

        }

        /// <summary>
        /// Проверка на вхождение в диапазон
        /// </summary>
        private bool ValidateRange(Control control, double? value, double min, double max)
        {
            var validated = true;
            // The bounds are inclusive and null counts as invalid: 200.0 passes, while 0.5 or an
            // empty value gets the range message.
            if (value == null || (value < min || value > max))
            {
                validated = false;
                m_errorProvider.SetError(control, string.Format(Resources.VALUE_MUST_BE_IN_THE_RANGE, min, max));
            }
            return validated;
        }

        public FogHelpCodes HelpCode => FogHelpCodes.ParametersGroundclass;

        private void chkIsManningStricklerWaterlevelDependent_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePanelsEnabledState();
        }

        private void UpdatePanelsEnabledState()
        {
            // Exactly one of the two panels is enabled at any time: the constant value when
            // unchecked, the table editor when checked.
            bool tabularTooltipEditorEnable = chkIsManningStricklerWaterlevelDependent.Checked;

            pnlConstManningStrickler.Enabled = !tabularTooltipEditorEnable;
            pnlManningStricklerWaterlevelDependent.Enabled = tabularTooltipEditorEnable;
        }

        private void btnEditTabularData_Click(object sender, EventArgs e)
        {
            try
            {
                // With no item selected the button does nothing.
                if (m_mediator.CurrentItem == null)
                {
                    return;
                }

                // The dialog's return value is ignored, so the cleanup below runs whether the user
                // confirms or cancels.
                using (var tabularDataDialog = new He7TabularDataDialog(Structure.Extension))
                {
                    tabularDataDialog.SelectedFormat = new ManningByWaterlevelFormat();
                    tabularDataDialog.SelectedTabularItem = m_mediator.CurrentItem;
                    tabularDataDialog.ShowDialog(this);
                }

                List<IHe7Groundclass2DTabularPoint> tabularPoints =
                    m_mediator.CurrentItem.TableValues.Cast<IHe7Groundclass2DTabularPoint>().ToList();

                // Sorts in ascending order of water level, so that duplicates end up next to each
                // other.
                tabularPoints.Sort(new WaterlevelComparer());
                //удаляем дубликаты
                for (int i = tabularPoints.Count - 1; i > 0; i--)
                {
                    // Walks backwards so RemoveAt never moves an unvisited index, and compares
                    // each point with the one before it. For 1.0, 1.00006, 1.00012: at i=2 the gap
                    // 0.00006 is below 0.0001, so the third point is removed; at i=1 the second is
                    // removed too. A chain of close points collapses to its first point.
                    double value = Math.Abs(tabularPoints[i].Waterlevel - tabularPoints[i - 1].Waterlevel);
                    if (value < 0.0001)
                    {
                        tabularPoints.RemoveAt(i);
                    }
                }

                // Rewrites the table in sorted, de-duplicated order.
                m_mediator.CurrentItem.TableValues.Clear();
                foreach (var item in tabularPoints)
                {
                    m_mediator.CurrentItem.TableValues.AddValue(item);
                }
            }
            catch (FogValidationException exception)
            {
                // Validation failures show only their message; any other error shows the generic
                // error dialog.
                CommonUtils.ShowErrorMessage(this, exception.Message);
            }
            catch (Exception exception)
            {
                CommonUtils.ShowUnknownErrorMessage(this, exception);
            }
        }

        /// <summary>
        /// Must be assigned before the tabular editor opens: its Extension is passed to the dialog,
        /// and a null value would throw inside the click handler's try.
        /// </summary>
        public IFogStructure Structure { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides building the layout, this makes numID read-only, lets lbItems select several
        /// items and keep them sorted, and attaches the checkbox and table-button handlers.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(He7Groundclass2DControl));
            panel1 = new Panel();
            btnCopy = new Button();
            imageList = new ImageList(components);
            btnRename = new Button();
            btnDelete = new Button();
            btnAdd = new Button();
            label2 = new Label();
            label1 = new Label();
            labelID = new Label();
            textBoxWorkDirectory = new TextBox();
            numManningStrickler = new FogNumericControl(components);
            numID = new FogNumericControl(components);
            lbItems = new ListBox();
            toolTip = new ToolTip(components);
            chkIsManningStricklerWaterlevelDependent = new CheckBox();
            label3 = new Label();
            pnlConstManningStrickler = new Panel();
            pnlManningStricklerWaterlevelDependent = new Panel();
            btnEditTabularData = new Button();
            panel1.SuspendLayout();
            pnlConstManningStrickler.SuspendLayout();
            pnlManningStricklerWaterlevelDependent.SuspendLayout();
            SuspendLayout();
            // panel1
            resources.ApplyResources(panel1, "panel1");
            panel1.Controls.Add(btnCopy);
            panel1.Controls.Add(btnRename);
            panel1.Controls.Add(btnDelete);
            panel1.Controls.Add(btnAdd);
            panel1.Name = "panel1";
            // btnCopy
            resources.ApplyResources(btnCopy, "btnCopy");
            btnCopy.ImageList = imageList;
            btnCopy.Name = "btnCopy";
            toolTip.SetToolTip(btnCopy, resources.GetString("btnCopy.ToolTip"));
            btnCopy.UseVisualStyleBackColor = true;
            // imageList
            imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
            imageList.TransparentColor = Color.FromArgb(212, 208, 200);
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
            // btnRename
            resources.ApplyResources(btnRename, "btnRename");
            btnRename.ImageList = imageList;
            btnRename.Name = "btnRename";
            toolTip.SetToolTip(btnRename, resources.GetString("btnRename.ToolTip"));
            btnRename.UseVisualStyleBackColor = true;
            // btnDelete
            resources.ApplyResources(btnDelete, "btnDelete");
            btnDelete.ImageList = imageList;
            btnDelete.Name = "btnDelete";
            toolTip.SetToolTip(btnDelete, resources.GetString("btnDelete.ToolTip"));
            btnDelete.UseVisualStyleBackColor = true;
            // btnAdd
            resources.ApplyResources(btnAdd, "btnAdd");
            btnAdd.ImageList = imageList;
            btnAdd.Name = "btnAdd";
            toolTip.SetToolTip(btnAdd, resources.GetString("btnAdd.ToolTip"));
            btnAdd.UseVisualStyleBackColor = true;
            // label2
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // label1
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // labelID
            resources.ApplyResources(labelID, "labelID");
            labelID.Name = "labelID";
            // textBoxWorkDirectory
            textBoxWorkDirectory.AcceptsReturn = true;
            resources.ApplyResources(textBoxWorkDirectory, "textBoxWorkDirectory");
            textBoxWorkDirectory.Name = "textBoxWorkDirectory";
            // numManningStrickler
            resources.ApplyResources(numManningStrickler, "numManningStrickler");
            numManningStrickler.Max = 1e+06;
            numManningStrickler.Min = -1e+06;
            numManningStrickler.Name = "numManningStrickler";
            numManningStrickler.Precision = -1;
            numManningStrickler.Value = null;
            // numID
            resources.ApplyResources(numID, "numID");
            numID.Max = 1e+06;
            numID.Min = -1e+06;
            numID.Name = "numID";
            numID.Precision = 0;
            numID.ReadOnly = true;
            numID.Value = null;
            // lbItems
            resources.ApplyResources(lbItems, "lbItems");
            lbItems.FormattingEnabled = true;
            lbItems.Name = "lbItems";
            lbItems.SelectionMode = SelectionMode.MultiExtended;
            lbItems.Sorted = true;
            // chkIsManningStricklerWaterlevelDependent
            resources.ApplyResources(chkIsManningStricklerWaterlevelDependent, "chkIsManningStricklerWaterlevelDependent");
            chkIsManningStricklerWaterlevelDependent.Name = "chkIsManningStricklerWaterlevelDependent";
            chkIsManningStricklerWaterlevelDependent.UseVisualStyleBackColor = true;
            chkIsManningStricklerWaterlevelDependent.CheckedChanged += chkIsManningStricklerWaterlevelDependent_CheckedChanged;
            // label3
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // pnlConstManningStrickler
            resources.ApplyResources(pnlConstManningStrickler, "pnlConstManningStrickler");
            pnlConstManningStrickler.Controls.Add(label1);
            pnlConstManningStrickler.Controls.Add(numManningStrickler);
            pnlConstManningStrickler.Name = "pnlConstManningStrickler";
            // pnlManningStricklerWaterlevelDependent
            resources.ApplyResources(pnlManningStricklerWaterlevelDependent, "pnlManningStricklerWaterlevelDependent");
            pnlManningStricklerWaterlevelDependent.Controls.Add(btnEditTabularData);
            pnlManningStricklerWaterlevelDependent.Name = "pnlManningStricklerWaterlevelDependent";
            // btnEditTabularData
            resources.ApplyResources(btnEditTabularData, "btnEditTabularData");
            btnEditTabularData.Name = "btnEditTabularData";
            btnEditTabularData.UseVisualStyleBackColor = true;
            btnEditTabularData.Click += btnEditTabularData_Click;
            // He7Groundclass2DControl
            resources.ApplyResources(this, "$this");
            Controls.Add(pnlManningStricklerWaterlevelDependent);
            Controls.Add(pnlConstManningStrickler);
            Controls.Add(label3);
            Controls.Add(chkIsManningStricklerWaterlevelDependent);
            Controls.Add(panel1);
            Controls.Add(label2);
            Controls.Add(labelID);
            Controls.Add(textBoxWorkDirectory);
            Controls.Add(numID);
            Controls.Add(lbItems);
            Name = "He7Groundclass2DControl";
            panel1.ResumeLayout(false);
            pnlConstManningStrickler.ResumeLayout(false);
            pnlConstManningStrickler.PerformLayout();
            pnlManningStricklerWaterlevelDependent.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #region Nested classes

        /// <summary>
        /// Помощник для программной работы с контролом.
        /// </summary>
        private class He7GroundClass2DControlMediator : FogParametersListToControlMediator<IHe7Groundclass2D>
        {
            /// <summary>
            /// The owning control, whose ValidateControl is called after every change.
            /// </summary>
            private readonly He7Groundclass2DControl m_parent;

            public He7GroundClass2DControlMediator(He7Groundclass2DControl parent)
            {
                m_parent = parent;
            }

            protected override void OnItemChanged(object sender, EventArgs e)
            {
                // The base handling runs first, so validation sees the newly selected item.
                base.OnItemChanged(sender, e);
                m_parent.ValidateControl();
            }

            protected override void OnItemPropertyChanged(object sender, EventArgs e)
            {
                base.OnItemPropertyChanged(sender, e);
                // Re-validates after each edit, so the range marker updates as the value changes.
                m_parent.ValidateControl();
            }
        }

        // сортировка
        private class WaterlevelComparer : IComparer<IFogSpecialTablePoint>
        {
            #region IComparer<IFogSpecialTablePoint> Members
            /// <summary>
            /// Both arguments are cast to the tabular point type, so other IFogSpecialTablePoint
            /// implementations throw. Equal water levels return 0, and List.Sort does not keep the
            /// original order of equal points.
            /// </summary>
            public int Compare(IFogSpecialTablePoint x, IFogSpecialTablePoint y)
            {
                double dX = ((IHe7Groundclass2DTabularPoint)x).Waterlevel;
                double dY = ((IHe7Groundclass2DTabularPoint)y).Waterlevel;
                if (dX < dY)
                {
                    return -1;
                }
                if (dX > dY)
                {
                    return 1;
                }
                return 0;
            }
            #endregion

        }
        #endregion
    }
}
