/*
 * Shows a topology's errors in a grid, lets the user filter them by rule type, mark each error as
 * included or excepted, highlight errors on the map and run automatic correction. The constructor
 * builds the rule-type filter list, a display name and a hatched fill symbol for each valid rule
 * type, and the list of correction strategies. OnLoad then fills the grid and subscribes to
 * editor, project and map-drawing events, and Dispose unsubscribes them. Each filter change and
 * each OK press rebuilds the rows from Topology.Errors through PopulateErrorList, while a change
 * of correction method only recomputes the relative-area column. Selected rows drive the map: the
 * AfterDraw handler paints them, and the toolbar and menu commands flash them or zoom to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FOG.Interfaces;
using AR = ESRI.ArcGIS.Carto;
using CM = FOG.Common;
using CMA = FOG.Common.ArcGisSystem;
using CMU = FOG.Common.UI;
using ES = ESRI.ArcGIS.Display;
using EST = ESRI.ArcGIS.Geodatabase;
using FPDG = FOG.Project.GUI.DataGrid;
using GIS = FOG.Common.GeometryUtils;
using GU = FOG.Project.GUI;

namespace FOG.Project.Topology.Controls
{
    /// <summary>
    /// Works as a modal or non-modal dialog: several handlers check Modal, because a modal dialog
    /// is closed by the Cancel button's DialogResult, while a non-modal one must close itself.
    /// </summary>
    public class FogCatchmentTopologyErrorViewer : CM.StandardApplicationDialog
    {
        #region NESTED CLASSES

        #region ListViewColumnSorterHidden helper class

        /// <summary>
        /// Orders ListViewItem objects by the text of the SortColumn sub-item, using a per-column
        /// comparison when one is registered and otherwise a case-insensitive current-culture
        /// string comparison.
        /// </summary>
        private sealed class ListViewColumnSorter : System.Collections.IComparer
        {
            private readonly StringComparer m_defaultComparer = StringComparer.CurrentCultureIgnoreCase;

            /// <summary>
            /// Per-column comparison delegates keyed by column index; a missing key or a null
            /// delegate falls back to m_defaultComparer.
            /// </summary>
            private readonly Dictionary<int, Comparison<string>> m_comparisons =
                new Dictionary<int, Comparison<string>>();

            public int SortColumn { get; set; }
            public SortOrder Order { get; set; }

            // Сравнить два объекта System.Windows.Forms.ListViewItem
            public int Compare(object x, object y)
            {
                // The casts assume both arguments are ListViewItem; SortColumn must be a valid
                // sub-item index for both items.
                ListViewItem listItemX = (ListViewItem)x;
                ListViewItem listItemY = (ListViewItem)y;
                int result;
                Comparison<string> handler;
                if (m_comparisons.TryGetValue(SortColumn, out handler) &&
                    handler != null)
                {
                    result = handler(listItemX.SubItems[SortColumn].Text,
                        listItemY.SubItems[SortColumn].Text);
                }
                else
                {
                    result = m_defaultComparer.Compare(listItemX.SubItems[SortColumn].Text,
                        listItemY.SubItems[SortColumn].Text);
                }

                // The base result is returned as is for Ascending and negated for Descending, so
                // "a" against "b" gives a negative value ascending and a positive one descending;
                // any other Order, such as None, makes all items compare equal.
                if (Order == SortOrder.Ascending)
                {
                    return result;
                }
                if (Order == SortOrder.Descending)
                {
                    return -result;
                }
                return 0;
            }
        }

        #endregion ListViewColumnSorterHidden helper class

        #region DataGridView helper classes

        // ReSharper disable InconsistentNaming
        private class TopologyErrorForGrid
            // ReSharper restore InconsistentNaming
        {
            /// <summary>
            /// Wraps one topology error as a grid row; the display-only values (rule type name,
            /// areas, components) are filled in afterwards by PopulateErrorList.
            /// </summary>
            public TopologyErrorForGrid(IFogTopologyError error)
            {
                if (error == null)
                {
                    throw new ArgumentNullException("error");
                }

                InnerError = error;
            }

            /// <summary>
            /// Copies every value, but InnerError stays the same object, so IsIncluded on a copy
            /// reads and writes the same error as the prototype does.
            /// </summary>
            public TopologyErrorForGrid(TopologyErrorForGrid prototype)
            {
                if (prototype == null)
                {
                    throw new ArgumentNullException("prototype");
                }

                InnerError = prototype.InnerError;
                RuleTypeName = prototype.RuleTypeName;
                AbsoluteErrorArea = prototype.AbsoluteErrorArea;
                RelativeErrorArea = prototype.RelativeErrorArea;
                Components = prototype.Components;
            }

            #region PROPERTIES

            public IFogTopologyError InnerError { get; private set; }

            /// <summary>
            /// Not stored on the row: it is the inverse of InnerError.IsException, so ticking the
            /// checkbox clears the exception flag on the error and unticking sets it.
            /// </summary>
            public bool IsIncluded
            {
                get { return !InnerError.IsException; }
                set { InnerError.IsException = !value; }
            }

            public string RuleName
            {
                get { return InnerError.Rule.Name; }
            }

            public string RuleTypeName { get; set; }

            /// <summary>
            /// Null when the error shape has no area; otherwise rounded to two decimals in the
            /// calculation spatial reference.
            /// </summary>
            public double? AbsoluteErrorArea { get; set; }

            /// <summary>
            /// Percentage of the recipient area for the selected correction strategy, rounded to a
            /// whole number, or null when no finite value is available.
            /// </summary>
            public double? RelativeErrorArea { get; set; }

            /// <summary>
            /// Text of the form "ClassName: ids; ClassName: ids", one part for each topology class
            /// that the error touches.
            /// </summary>
            public string Components { get; set; }

            #endregion PROPERTIES
        }

        /// <summary>
        /// Connects the grid to a list of TopologyErrorForGrid rows; Items must be replaced and
        /// UpdateValues called for the grid to show new data.
        /// </summary>
        private class TopologyErrorGridStrategy : GU.ListDataGridViewStrategy<TopologyErrorForGrid>
        {
            /// <summary>
            /// The live row list; it is also returned as OriginalValuesList, so edits to these
            /// objects are what the grid treats as the original values.
            /// </summary>
            public IList<TopologyErrorForGrid> Items { get; set; }

            protected override TopologyErrorForGrid CreateCopy(TopologyErrorForGrid item)
            {
                return new TopologyErrorForGrid(item);
            }

            protected override IList<TopologyErrorForGrid> OriginalValuesList
            {
                get { return Items; }
            }

            /// <summary>
            /// Counts whole selected rows; the grid uses FullRowSelect, so selecting any cell
            /// selects its row.
            /// </summary>
            public bool HasSelectedItems
            {
                get { return DataGrid.SelectedRows.Count > 0; }
            }

            /// <summary>
            /// True only for two or more rows, which is what makes the check and uncheck commands
            /// act on the selection instead of on every row.
            /// </summary>
            public bool HasMultipleSelectedItems
            {
                get { return DataGrid.SelectedRows.Count > 1; }
            }
        }

        #endregion DataGridView helper classes

        #endregion NESTED CLASSES

        #region Constructors, Disposal and Initialization

        /// <summary>
        /// Sets up columns and binds each one to a row property; the project constructor chains to
        /// this one, so the bindings exist before any data is loaded.
        /// </summary>
        public FogCatchmentTopologyErrorViewer()
        {
            InitializeComponent();

            // Topic used by the base dialog when HelpClick calls ShowHelp.
            DialogHelpCode = FogHelpCodes.TopologyErrorDialog;

            colRuleName.HeaderText = Common.Properties.Resources.COLUMN_RULE_NAME;
            colRuleType.HeaderText = Common.Properties.Resources.COLUMN_RULE_TYPE;
            colAbsoluteProblemArea.HeaderText = Common.Properties.Resources.COLUMN_PROBLEM_AREA_ABSOLUTE_SIZE;
            colRelativeProblemArea.HeaderText = Common.Properties.Resources.COLUMN_PROBLEM_AREA_RELATIVE_SIZE;
            colFeatures.HeaderText = Common.Properties.Resources.COLUMN_FEATURES;

            // Every value column uses a string column type, so the nullable area values appear as
            // text and a null area gives an empty cell.
            m_errorGridStrategy = new TopologyErrorGridStrategy {DataGrid = dgvErrors};
            m_errorGridStrategy.BindToColumn(colIsIncluded, listItem => listItem.IsIncluded,
                new FPDG.FogSpecialObjectTableBooleanColumn());
            m_errorGridStrategy.BindToColumn(colRuleName, listItem => listItem.RuleName,
                new FPDG.FogSpecialObjectTableStringColumn());
            m_errorGridStrategy.BindToColumn(colRuleType, listItem => listItem.RuleTypeName,
                new FPDG.FogSpecialObjectTableStringColumn());
            m_errorGridStrategy.BindToColumn(colAbsoluteProblemArea, listItem => listItem.AbsoluteErrorArea,
                new FPDG.FogSpecialObjectTableStringColumn());
            m_errorGridStrategy.BindToColumn(colRelativeProblemArea, listItem => listItem.RelativeErrorArea,
                new FPDG.FogSpecialObjectTableStringColumn());
            m_errorGridStrategy.BindToColumn(colFeatures, listItem => listItem.Components,
                new FPDG.FogSpecialObjectTableStringColumn());
        }

        /// <summary>
        /// Needs a project because Structure, Topology and ConfigurationManager all read from
        /// m_project; a null project throws at once instead of failing later.
        /// </summary>
        public FogCatchmentTopologyErrorViewer(IFogProject project)
            : this()
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }

            m_project = project;
            // Application context used for map refreshes, flashing, zooming, messages and
            // reactivating the main window when the form closes.
            m_appContext = new CM.ApplicationContext(ConfigurationManager.Application);

            // Only rule types marked valid get a filter entry, a display name and a map symbol;
            // errors of other types still appear under "all" but are not drawn by AfterDraw.
            List<IFogTopologyRuleTypeInfo> ruleTypeItems = this.Topology.RuleTypesInfo
                .Where(ruleTypeInfo => ruleTypeInfo.IsValid)
                .ToList();
            // The "all errors" entry comes first with the value None, so index 0 always means no
            // filter; PopulateErrorListIfRequired relies on that position.
            List<CMU.UiHelper<FogTopologyRuleType>> filterItems =
                new List<CMU.UiHelper<FogTopologyRuleType>>
                {
                    new CMU.UiHelper<FogTopologyRuleType>
                    {
                        Name=Common.Properties.Resources.TOPOLOGY_ERROR_ALL,
                        Value = FogTopologyRuleType.None
                    }                    
                };
              

            // The ramp is sized to the number of valid rule types so that each one gets its own
            // colour; with three valid types it yields three colours, taken in order by Next
            // inside the loop.
            ES.IPresetColorRamp presetColorRamp = new ES.PresetColorRampClass();
            presetColorRamp.Size = ruleTypeItems.Count();
            bool tryResult;
            ((ES.IColorRamp) presetColorRamp).CreateRamp(out tryResult);

            // Gets an enumerate colors interface from the stock color ramp.
            ES.IEnumColors enumColors = ((ES.IColorRamp) presetColorRamp).Colors;
            // Resets the colour enumerator so the first Next returns the first ramp colour.
            enumColors.Reset();

            foreach (IFogTopologyRuleTypeInfo ruleTypeInfo in ruleTypeItems)
            {
                filterItems.Add(new CMU.UiHelper<FogTopologyRuleType>
                {
                    Name = ruleTypeInfo.Name,
                    Value = ruleTypeInfo.Type
                });
                // Add throws on a duplicate key, so each valid rule type must appear only once in
                // RuleTypesInfo.
                m_ruleTypeNames.Add(ruleTypeInfo.Type, ruleTypeInfo.Name);

                ES.IColor color = enumColors.Next();

                ES.ISymbol symbol = new ES.LineFillSymbolClass
                {
                    Separation = 5,
                    Angle = 45,
                    Color = color,
                    Outline = new ES.SimpleLineSymbolClass
                    {
                        Color = color,
                        Style = ES.esriSimpleLineStyle.esriSLSDot,
                        Width = 1.5
                    }
                };
                m_ruleSymbols.Add(ruleTypeInfo.Type, symbol);
            }

            // Fills the correction-method combo before the filter combo is bound.
            BindAutofixigMethodControl();

            cmbErrorFilter.ComboBox.DisplayMember = "Name";
            cmbErrorFilter.ComboBox.ValueMember = "Value";
            // DataSource is set last, after DisplayMember and ValueMember, so the items show their
            // Name and SelectedValue returns the rule type.
            cmbErrorFilter.ComboBox.DataSource = filterItems;
        }

        #endregion Constructors, Disposal and Initialization

        #region WINFORMS DESIGNER COMPONENTS

        // ReSharper disable once RedundantNameQualifier
        private System.ComponentModel.IContainer components;

        // ReSharper disable once RedundantNameQualifier
        private Button btnCancel;

        private Button btnOK;
        private ContextMenuStrip contextMenuStrip1;

        // ReSharper disable once RedundantNameQualifier
        private ToolStripMenuItem cmiFlashFeatures;

        // ReSharper disable once RedundantNameQualifier
        private ToolStripMenuItem cmiZoomTo;

        // ReSharper disable once RedundantNameQualifier
        private ToolStripMenuItem cmiCheckErrors;

        // ReSharper disable once RedundantNameQualifier
        private ToolStripMenuItem cmiUncheckErrors;

        // ReSharper disable once RedundantNameQualifier
        private ToolStripMenuItem cmiFlashErrors;
        #endregion WINFORMS DESIGNER COMPONENTS

        #region Life cycle handlers

        /// <summary>
        /// The order matters here: the grid strategy is initialised before rows are loaded, and the
        /// combo handlers are attached before PopulateErrorListIfRequired so that resetting the
        /// filter index can fill the grid through ErrorFilterChanged.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            m_errorGridStrategy.Initialize();

            cmbAutoFixMethod.SelectedIndexChanged += AutoFixMethodChanged;
            cmbErrorFilter.SelectedIndexChanged += ErrorFilterChanged;

            PopulateErrorListIfRequired();

            try
            {
                if (m_project != null)
                {
                    var extension = ConfigurationManager.Extension;

                    // Fixing is possible only while the current project is in an edit session; the
                    // start and stop editing handlers keep the button in step afterwards.
                    btnOK.Enabled = extension.Editor.IsEditingCurrentProject;

                    var editorEvents = extension.Editor.EditorEvents;
                    editorEvents.OnStartEditing += EditorEvents_OnStartEditing;
                    editorEvents.OnStopEditing += EditorEvents_OnStopEditing;

                    extension.ProjectRepository.OnCurrentProjectChanged += ProjectRepository_OnCurrentProjectChanged;

                    // Draws the selected errors over the map after each redraw; removed in Dispose
                    // so a closed dialog no longer paints.
                    extension.ActiveViewEvents.AfterDraw += ActiveViewEvents_AfterDraw;
                }
            }
            catch (Exception)
            {}


            // Only a non-modal form gets a size grip and Esc handling here; KeyPreview lets the
            // form see Esc before the focused control does.
            if (!Modal)
            {
                if (FormBorderStyle == FormBorderStyle.Sizable ||
                    FormBorderStyle == FormBorderStyle.SizableToolWindow)
                {
                    SizeGripStyle = SizeGripStyle.Show;
                }
                KeyPreview = true; // для обработки Esc

                KeyDown += (o, kea) => //закрытие немодальных форм по Esc
                {
                    if (kea.KeyCode != Keys.Escape)
                    {
                        return;
                    }

                    DialogResult = DialogResult.Cancel;
                    Close();
                    kea.Handled = true;
                };
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Refreshing after close repaints the map without this dialog's overlay, then the main
        /// application window is brought back to the front.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            RefreshMap();

            base.OnFormClosed(e);

            m_appContext.ActivateApplicationWindow();
        }

        /// <summary>
        /// Undoes the OnLoad subscriptions, and clears m_project so that ActiveViewEvents_AfterDraw
        /// and btnOK_Click return early if they are still called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            try
            {
                if (m_project != null)
                {
                    var extension = ConfigurationManager.Extension;
                    extension.ActiveViewEvents.AfterDraw -= ActiveViewEvents_AfterDraw;

                    var editorEvents = extension.Editor.EditorEvents;
                    editorEvents.OnStartEditing -= EditorEvents_OnStartEditing;
                    editorEvents.OnStopEditing -= EditorEvents_OnStopEditing;

                    extension.ProjectRepository.OnCurrentProjectChanged -= ProjectRepository_OnCurrentProjectChanged;
                }
            }
            catch (Exception)
            {}
            m_project = null;

            base.Dispose(disposing);
        }

        #endregion Life cycle handlers

        #region PROPERTIES

        private IFogStructure Structure
        {
            get { return m_project.Structure; }
        }

        private IFogConfigurationManager ConfigurationManager
        {
            get { return m_project.ConfigurationManager; }
        }

        private IFogTopology Topology
        {
            get { return this.Structure.Topology; }
        }

        /// <summary>
        /// Returns None when nothing is selected or the combo is not yet bound, which the callers
        /// treat as "all errors".
        /// </summary>
        private FogTopologyRuleType SelectedTopologyRuleType
        {
            get
            {
                if (cmbErrorFilter.ComboBox.SelectedValue is FogTopologyRuleType)
                {
                    return (FogTopologyRuleType)cmbErrorFilter.ComboBox.SelectedValue;
                }
                return FogTopologyRuleType.None;
            }
        }

        /// <summary>
        /// Null when the combo has no selection; that null is passed on to GetErrorFixingSuggestion
        /// and to Topology.ActiveErrorCorrectionStrategy.
        /// </summary>
        private IFogTopologyErrorCorrectionStrategy SelectedTopologyErrorCorrectionStrategy
        {
            get
            {
                if (cmbAutoFixMethod.ComboBox != null &&
                    cmbAutoFixMethod.ComboBox.SelectedValue is IFogTopologyErrorCorrectionStrategy)
                {
                    return (IFogTopologyErrorCorrectionStrategy)cmbAutoFixMethod.ComboBox.SelectedValue;
                }
                return null;
            }
        }

        #endregion PROPERTIES

        #region Operations

        #region Data output

        /// <summary>
        /// Lists the topology's correction strategies by name, with the strategy object itself as
        /// the value, so SelectedTopologyErrorCorrectionStrategy can cast SelectedValue back.
        /// </summary>
        private void BindAutofixigMethodControl()
        {
            IEnumerable<IFogTopologyErrorCorrectionStrategy> autoFixMethod = this.Topology.ErrorCorrectionStrategies;

            var autofixMethodItems = autoFixMethod.Select(strategy => new CMU.UiHelper<IFogTopologyErrorCorrectionStrategy>()
            {
                Name = strategy.Name,
                Value = strategy
            }).ToArray();
            cmbAutoFixMethod.ComboBox.DisplayMember = "Name";
            cmbAutoFixMethod.ComboBox.ValueMember = "Value";
            cmbAutoFixMethod.ComboBox.DataSource = autofixMethodItems;

            // A ToolStripComboBox's inner ComboBox may lack a BindingContext before the form is
            // shown, and without one the DataSource binding does not produce selectable items, so
            // the form's context is used.
            if (cmbAutoFixMethod.ComboBox.BindingContext == null)
            {
                cmbAutoFixMethod.ComboBox.BindingContext = this.BindingContext;
            }
        }

        /// <summary>
        /// Shows every error: if a specific filter is selected, moving to index 0 fires
        /// ErrorFilterChanged, which loads the list and refreshes the map; otherwise the list is
        /// loaded directly without a map refresh.
        /// </summary>
        public void PopulateErrorListIfRequired()
        {
            if (cmbErrorFilter.Items.Count > 0 && cmbErrorFilter.SelectedIndex > 0)
            {
                // Установим фильтр в первую позицию (все ошибки), что заставит viewer заполнить
                // список через обработчик смены фильтра.
                cmbErrorFilter.SelectedIndex = 0;
            }
            else
            {
                PopulateErrorList(FogTopologyRuleType.None);
            }
        }

        /// <summary>
        /// Rebuilds every row from the topology: for each error it computes both areas, resolves
        /// the rule type name and builds the components text, then hands the new list to the grid
        /// and updates the count and command states.
        /// </summary>
        private void PopulateErrorList(FogTopologyRuleType filteringRuleType)
        {
            using (new GU.WaitCursorHelper().Start(false))
            {
                List<TopologyErrorForGrid> allItems = new List<TopologyErrorForGrid>();

                // When the project, structure or topology is missing, an empty list is still
                // pushed to the grid, so the grid and the count show zero.
                if (m_project != null && this.Structure != null && this.Topology != null)
                {
                    IEnumerable<IFogTopologyError> errorsToShow;
                    if (filteringRuleType != FogTopologyRuleType.None)
                    {
                        errorsToShow = this.Topology.Errors.Where(t => t.Rule.Type == filteringRuleType);
                    }
                    else
                    {
                        errorsToShow = this.Topology.Errors;
                    }

                    StringBuilder sbComponents = new StringBuilder();
                    foreach (var errorType in errorsToShow)
                    {
                        IFogTopologyRule ruleType = errorType.Rule;

                        TopologyErrorForGrid listItem = new TopologyErrorForGrid(errorType);
                        allItems.Add(listItem);

                        listItem.AbsoluteErrorArea = GetAbsoluteAreaSize(errorType);
                        listItem.RelativeErrorArea = GetRelativeAreaSize(errorType);

                        string ruleTypeName;
                        // Rule types without a valid info entry fall back to the enum name.
                        if (!m_ruleTypeNames.TryGetValue(ruleType.Type, out ruleTypeName))
                        {
                            ruleTypeName = ruleType.Type.ToString();
                        }
                        listItem.RuleTypeName = ruleTypeName;

                        // One builder is reused for every error, so it is cleared before each one;
                        // the separator is added only from the second group on.
                        sbComponents.Clear();
                        foreach (var byTopologyClassIndex in errorType.OidsGroupedByTopologyClass)
                        {
                            if (sbComponents.Length > 0)
                            {
                                sbComponents.Append("; ");
                            }
                            // For an error touching two classes this gives "ClassA: <ids>; ClassB:
                            // <ids>", with the ids formatted by CreateCommaSeparatedList.
                            sbComponents.AppendFormat("{0}: {1}",
                                FogTopologyFeatureClass.GetFeatureClassName(byTopologyClassIndex.Key),
                                CMA.FogQueryConstructor.CreateCommaSeparatedList(byTopologyClassIndex));
                        }
                        listItem.Components = sbComponents.ToString();
                    }
                }

                m_errorGridStrategy.Items = allItems;
                m_errorGridStrategy.UpdateValues();
                // Selection may have changed with the new rows, and AllRowCount now reflects the
                // new list, so button states are recomputed.
                CheckMenuItemsEnabled();

                lblErrorsCountValue.Text = allItems.Count.ToString();
            }
        }

        /// <summary>
        /// Only area geometries get a value; lines and points give null. The projection into
        /// CalculationSpatialReference works on a copy from CreateCopy, not on the error's own
        /// Shape, and an area of 1234.5678 is shown as 1234.57.
        /// </summary>
        private double? GetAbsoluteAreaSize(IFogTopologyError topologyError)
        {
            if (topologyError.Shape is ESRI.ArcGIS.Geometry.IArea)
            {
                return
                    Math.Round(
                        ((ESRI.ArcGIS.Geometry.IArea)CM.GeometryUtils.Project(CM.GeometryUtils.CreateCopy(topologyError.Shape),
                            m_project.Structure.CalculationSpatialReference)).Area, 2);
            }
            return null;
        }

        /// <summary>
        /// Asks the error how the selected strategy would fix it; an AreaRelativeToRecipient of
        /// 0.1234 becomes 12.34 and is rounded to 12, while NaN or infinity gives null and an empty
        /// cell.
        /// </summary>
        private double? GetRelativeAreaSize(IFogTopologyError topologyError)
        {
            // Для определения относительной площади проблемной области запрашивается предложение
            // по исправлению ошибки выбранным методом.
            // Если площадь - конечное число, то она выводится в процентах.
            IFogTopologyErrorFixingInfo correctionData = topologyError.GetErrorFixingSuggestion(this.SelectedTopologyErrorCorrectionStrategy);
            if (correctionData != null &&
                !double.IsNaN(correctionData.AreaRelativeToRecipient) &&
                !double.IsInfinity(correctionData.AreaRelativeToRecipient))
            {
                return Math.Round(100.0 * correctionData.AreaRelativeToRecipient, 0);
            }
            return null;
        }

        /// <summary>
        /// Partially redraws the graphics phase of the active view, so the foreground overlay drawn
        /// in ActiveViewEvents_AfterDraw follows the current selection.
        /// </summary>
        private void RefreshMap()
        {
            m_appContext.ActiveView.PartialRefresh(AR.esriViewDrawPhase.esriViewGraphics, null, null);
        }

        #endregion Data output

        #region UI management

        /// <summary>
        /// Flash and zoom need selected rows; the toolbar check and uncheck buttons only need some
        /// rows, because with fewer than two selected rows they act on the whole list, while the
        /// matching context menu items follow the selection.
        /// </summary>
        private void CheckMenuItemsEnabled()
        {
            bool hasSelectedrows = (m_errorGridStrategy.HasSelectedItems);
            btnFlashFeatures.Enabled = (btnFlashErrors.Enabled = btnZoomToErrors.Enabled = hasSelectedrows);
            btnCheckErrors.Enabled = btnUncheckErrors.Enabled = (m_errorGridStrategy.AllRowCount > 0);
            cmiZoomTo.Enabled = cmiUncheckErrors.Enabled = cmiCheckErrors.Enabled
                = (cmiFlashFeatures.Enabled = cmiFlashErrors.Enabled = hasSelectedrows);
        }

        #endregion UI management

        #endregion Operations

        #region Map Tier events

        /// <summary>
        /// Editing has started, so OK can now apply fixes.
        /// </summary>
        private void EditorEvents_OnStartEditing()
        {
            btnOK.Enabled = true;
        }

        private void EditorEvents_OnStopEditing(bool save)
        {
            btnOK.Enabled = false;
        }

        /// <summary>
        /// A non-modal dialog closes itself when another project becomes current, as its errors no
        /// longer belong to it; a modal dialog stays open.
        /// </summary>
        private void ProjectRepository_OnCurrentProjectChanged()
        {
            if (Modal)
            {
                return;
            }

            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Runs on every view draw but only paints in the foreground phase, and only when selected
        /// rows exist; each selected error shape is copied, grouped by rule type and drawn with
        /// that type's symbol.
        /// </summary>
        private void ActiveViewEvents_AfterDraw(ES.IDisplay display, AR.esriViewDrawPhase phase)
        {
            if (phase != AR.esriViewDrawPhase.esriViewForeground || m_project == null ||
                !m_errorGridStrategy.HasSelectedItems)
            {
                return;
            }

            // The query skips rows whose error or shape is null or empty and copies each shape, so
            // the projection below changes the copies and not the error geometry.
            var errorGroupsByRuleType =
                (from ci_td in m_errorGridStrategy.SelectedItems
                    select new {ci_td.InnerError}
                    into a
                    where a.InnerError != null && !GIS.IsNullOrEmpty(a.InnerError.Shape)
                    select new {RuleType = a.InnerError.Rule.Type, Shape = CM.GeometryUtils.CreateCopy(a.InnerError.Shape)}
                    into a
                    group a.Shape by a.RuleType
                    into a
                    select a).ToList();

            foreach (var errorGroup in errorGroupsByRuleType)
            {
                ES.ISymbol symbol;
                // Rule types without a symbol, which are those not marked valid, are not drawn.
                if (m_ruleSymbols.TryGetValue(errorGroup.Key, out symbol))
                {
                    display.SetSymbol(symbol);
                    foreach (ESRI.ArcGIS.Geometry.IPolygon geometry in errorGroup)
                    {
                        // The projected copy is drawn in the map's spatial reference; each
                        // geometry in the group is drawn as a polygon.
                        CM.GeometryUtils.Project(geometry, m_appContext.DefaultMapContext.Map.SpatialReference);
                        display.DrawPolygon(geometry);
                    }
                }
            }
        }

        #endregion Map Tier events

        #region UI events

        /// <summary>
        /// A modal dialog is already closed by the button's DialogResult, so only the non-modal
        /// case closes explicitly.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (Modal)
            {
                return;
            }

            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Applies the selected correction strategy and fixes errors: with no filter the topology
        /// fixes all its errors, otherwise only the listed errors of the selected rule type that
        /// are not marked as exceptions.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (m_project == null)
            {
                return;
            }

            try
            {
                this.Topology.ActiveErrorCorrectionStrategy = this.SelectedTopologyErrorCorrectionStrategy;

                var selectedRuleType = this.SelectedTopologyRuleType;
                if (selectedRuleType == FogTopologyRuleType.None)
                {
                    this.Topology.FixTopologyErrors();
                }
                else
                {
                    var errors =
                        m_errorGridStrategy.Items.Select(i => new {error = i.InnerError}).Where(
                            error =>
                                error.error != null &&
                                !error.error.IsException && error.error.Rule.Type == selectedRuleType)
                            .Select(error => error.error);

                    this.Topology.FixTopologyErrors(errors);
                }
            }
            catch (CM.OperationAbortedException ex)
            {
                m_appContext.ShowInfoMessage(ex.Message);
            }
            catch (Exception ex)
            {
                m_appContext.ShowUnknownErrorMessage(ex);
            }
            finally
            {
                // Runs even after a failure, reloading the grid with the current filter and
                // refreshing the map so the rows reflect what the fix changed.
                ErrorFilterChanged(cmbErrorFilter, EventArgs.Empty);
            }
        }

        private void HelpClick(object sender, EventArgs e)
        {
            this.ShowHelp();
        }

        /// <summary>
        /// Reloads rows for the selected rule type and repaints the map, since the selection and
        /// the overlay depend on the rows.
        /// </summary>
        private void ErrorFilterChanged(object sender, EventArgs e)
        {
            PopulateErrorList(this.SelectedTopologyRuleType);
            RefreshMap();
        }

        /// <summary>
        /// Only the relative area depends on the correction method, so it is recomputed in place
        /// for each row instead of rebuilding the list.
        /// </summary>
        private void AutoFixMethodChanged(object sender, EventArgs e)
        {
            foreach (TopologyErrorForGrid item in m_errorGridStrategy.Items)
            {
                IFogTopologyError error = item.InnerError;
                item.RelativeErrorArea = GetRelativeAreaSize(error);
            }
            m_errorGridStrategy.UpdateValues();
        }

        /// <summary>
        /// Flashes the features involved in the selected errors: object ids are first merged per
        /// feature class, so a feature shared by several errors is fetched once.
        /// </summary>
        private void FlashFeaturesClick(object sender, EventArgs e)
        {
            var errors =
                m_errorGridStrategy.SelectedItems.Select(i => new {error = i.InnerError})
                    .Where(error => error.error != null).Select(error => error.error);

            Dictionary<EST.IFeatureClass, HashSet<int>> oidsByFeatureClass = new Dictionary<EST.IFeatureClass, HashSet<int>>();
            foreach (IFogTopologyError error in errors)
            {
                foreach (var byTopologyClassIdx in error.OidsGroupedByTopologyClass)
                {
                    HashSet<int> oidsSet;
                    if (!oidsByFeatureClass.TryGetValue(byTopologyClassIdx.Key.FeatureClass, out oidsSet))
                    {
                        // A new set is stored for a feature class the first time it appears;
                        // UnionWith then ignores ids that are already present.
                        oidsByFeatureClass[byTopologyClassIdx.Key.FeatureClass] = oidsSet = new HashSet<int>();
                    }

                    oidsSet.UnionWith(byTopologyClassIdx);
                }
            }

            if (oidsByFeatureClass.Count > 0)
            {
                ESRI.ArcGIS.Geometry.ISpatialReference mapSpatialRef = m_appContext.DefaultMapContext.Map.SpatialReference;

                ESRI.ArcGIS.Geometry.IGeometryCollection containerForFeatures = new ESRI.ArcGIS.Geometry.GeometryBagClass();
                containerForFeatures.SpatialReference = mapSpatialRef;

                foreach (var byTopologyClassIdx in oidsByFeatureClass)
                {
                    EST.IFeatureClass fc = byTopologyClassIdx.Key;
                    HashSet<int> oids = byTopologyClassIdx.Value;

                    // The current view extent is copied and projected into the feature class's
                    // spatial reference, so only features that are both listed and visible are
                    // queried.
                    ESRI.ArcGIS.Geometry.IGeometry currentViewExtant = CM.GeometryUtils.CreateCopy(m_appContext.DefaultMapContext.Extent);
                    GIS.Project(currentViewExtant, fc);

                    EST.IQueryFilter spatialFilter = CM.GdbUtils.CreateSpatialFilter(
                        CMA.FogQueryConstructor.MakeFieldsList(fc.OIDFieldName, fc.ShapeFieldName),
                        CMA.FogQueryConstructor.OidInList((EST.ITable)fc, oids),
                        currentViewExtant,
                        fc.ShapeFieldName,
                        EST.esriSpatialRelEnum.esriSpatialRelIntersects);

                    // Each feature shape is projected into the map's spatial reference before
                    // being added, so the geometry bag matches the bag's own spatial reference.
                    using (var cursor = CM.FOGCursor.MakeSearchCursor(fc, spatialFilter, true))
                    {
                        foreach (EST.IFeature feature in cursor.Features)
                        {
                            var geom = CM.GeometryUtils.Project(feature.ShapeCopy, mapSpatialRef);
                            containerForFeatures.AddGeometry(geom, ref CM.GeometryUtils.Missing, ref CM.GeometryUtils.Missing);
                        }
                    }
                    // The spatial filter is released once its cursor is closed, before the next
                    // feature class is processed.
                    CM.CommonUtils.ReleaseComObject(spatialFilter);
                }
                // Nothing flashes when no listed feature lies in the view.
                if (containerForFeatures.GeometryCount > 0)
                {
                    m_appContext.DefaultMapContext.FlashGeometry(containerForFeatures as ESRI.ArcGIS.Geometry.IGeometry, 300);
                }
            }
        }

        /// <summary>
        /// Flashes the selected error shapes themselves, copied and projected to the map's spatial
        /// reference; rows without a shape are skipped.
        /// </summary>
        private void FlashErrorsClick(object sender, EventArgs e)
        {
            var mapSpatialRef = m_appContext.DefaultMapContext.Map.SpatialReference;

            var errorShapes =
                (from ci_td in m_errorGridStrategy.SelectedItems
                    select new
                    {
                        error = ci_td.InnerError
                    }
                    into a
                    where a.error != null && !GIS.IsNullOrEmpty(a.error.Shape)
                    select CM.GeometryUtils.Project(CM.GeometryUtils.CreateCopy(a.error.Shape), mapSpatialRef)
                    ).ToList();

            ESRI.ArcGIS.Geometry.IGeometryCollection container = new ESRI.ArcGIS.Geometry.GeometryBagClass();
            container.SpatialReference = mapSpatialRef;

            foreach (ESRI.ArcGIS.Geometry.IGeometry shape in errorShapes)
            {
                container.AddGeometry(shape, ref CM.GeometryUtils.Missing, ref CM.GeometryUtils.Missing);
            }

            if (container.GeometryCount > 0)
            {
                m_appContext.DefaultMapContext.FlashGeometry(container as ESRI.ArcGIS.Geometry.IGeometry, 300);
            }
        }

        /// <summary>
        /// Zooms the map to the selected error shapes, with the same shape selection as
        /// FlashErrorsClick.
        /// </summary>
        private void ZoomToErrorsClick(object sender, EventArgs e)
        {
            var mapSpatialRef = m_appContext.DefaultMapContext.Map.SpatialReference;

            var errorShapes =
                (from ci_td in m_errorGridStrategy.SelectedItems
                    select new
                    {
                        error = ci_td.InnerError
                    }
                    into a
                    where a.error != null && !GIS.IsNullOrEmpty(a.error.Shape)
                    select CM.GeometryUtils.Project(CM.GeometryUtils.CreateCopy(a.error.Shape), mapSpatialRef)
                    ).ToList();

            ESRI.ArcGIS.Geometry.IGeometryCollection container = new ESRI.ArcGIS.Geometry.GeometryBagClass();
            container.SpatialReference = mapSpatialRef;

            foreach (ESRI.ArcGIS.Geometry.IGeometry shape in errorShapes)
            {
                container.AddGeometry(shape, ref CM.GeometryUtils.Missing, ref CM.GeometryUtils.Missing);
            }

            if (container.GeometryCount > 0)
            {
                ESRI.ArcGIS.Geometry.IEnvelope envelope = ((ESRI.ArcGIS.Geometry.IGeometry)container).Envelope;
                // Expand with ratio true scales width and height about the centre, so a 100 by 50
                // envelope becomes 200 by 100, leaving a margin around the errors.
                envelope.Expand(2, 2, true);
                m_appContext.DefaultMapContext.Extent = envelope;

                m_appContext.ActiveView.Refresh();
            }
        }

        /// <summary>
        /// With two or more rows selected only those rows are included; with one or none every row
        /// is included. The list is copied first, and each IsIncluded write clears IsException on
        /// the error.
        /// </summary>
        private void CheckErrorsClick(object sender, EventArgs e)
        {
            var selectedOrAll = m_errorGridStrategy.HasMultipleSelectedItems
                ? m_errorGridStrategy.SelectedItems
                : m_errorGridStrategy.Items;

            foreach (var listItem in selectedOrAll.ToList())
            {
                listItem.IsIncluded = true;
            }

            m_errorGridStrategy.UpdateValues();
        }

        /// <summary>
        /// Mirror of CheckErrorsClick: marks the same choice of rows as exceptions, then redraws
        /// the grid values.
        /// </summary>
        private void UncheckErrorsClick(object sender, EventArgs e)
        {
            var selectedOrAll = m_errorGridStrategy.HasMultipleSelectedItems
                ? m_errorGridStrategy.SelectedItems
                : m_errorGridStrategy.Items;

            foreach (var listItem in selectedOrAll.ToList())
            {
                listItem.IsIncluded = false;
            }

            m_errorGridStrategy.UpdateValues();
        }

        /// <summary>
        /// Ctrl+A selects every grid row, which also enables the selection-based commands through
        /// SelectionChanged.
        /// </summary>
        private void FogCatchmentTopologyErrorViewer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                dgvErrors.SelectAll();
            }
        }

        /// <summary>
        /// Selection drives both the map overlay and the enabled state of the commands, so both are
        /// refreshed.
        /// </summary>
        private void dgvErrors_SelectionChanged(object sender, EventArgs e)
        {
            RefreshMap();
            CheckMenuItemsEnabled();
        }
        #endregion UI events

        #region FIELDS AND DESIGNER TIER CODE

        /// <summary>
        /// Cleared in Dispose; handlers that can still run afterwards check it for null.
        /// </summary>
        private IFogProject m_project;
        private CM.ApplicationContext m_appContext;

        private TopologyErrorGridStrategy m_errorGridStrategy;
        /// <summary>
        /// Display names of the valid rule types, filled by the project constructor and read by
        /// PopulateErrorList.
        /// </summary>
        private readonly Dictionary<FogTopologyRuleType, string> m_ruleTypeNames = 
            new Dictionary<FogTopologyRuleType, string>();
        /// <summary>
        /// One fill symbol for each valid rule type, filled by the project constructor and read
        /// when drawing the overlay.
        /// </summary>
        private readonly Dictionary<FogTopologyRuleType, ES.ISymbol> m_ruleSymbols =
            new Dictionary<FogTopologyRuleType, ES.ISymbol>();

        // Visual controls
        // ReSharper disable once RedundantNameQualifier
        private ToolStrip toolStrip1;

        // ReSharper disable once RedundantNameQualifier
        private ToolStripLabel lblShow;

        // ReSharper disable once RedundantNameQualifier
        private ToolStripComboBox cmbErrorFilter;

        // ReSharper disable once RedundantNameQualifier
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;

        // ReSharper disable once RedundantNameQualifier
        private System.Windows.Forms.StatusStrip statusStrip1;
        private ToolStripButton btnFlashFeatures;
        private ToolStripButton btnFlashErrors;
        private ToolStripButton btnZoomToErrors;
        private ToolStripStatusLabel lblErrorsCount;
        private ToolStripStatusLabel lblErrorsCountValue;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel lblMethod;
        private ToolStripComboBox cmbAutoFixMethod;
        private ToolStripButton btnCheckErrors;
        private ToolStripButton btnUncheckErrors;
        private Button btnHelp;
        private DataGridView dgvErrors;
        private System.Windows.Forms.ToolTip toolTip1;
        private DataGridViewCheckBoxColumn colIsIncluded;
        private DataGridViewTextBoxColumn colRuleName;
        private DataGridViewTextBoxColumn colRuleType;
        private DataGridViewTextBoxColumn colAbsoluteProblemArea;
        private DataGridViewTextBoxColumn colRelativeProblemArea;
        private DataGridViewTextBoxColumn colFeatures;

        #endregion FIELDS AND DESIGNER TIER CODE

        /// <summary>
        /// Designer-generated layout: toolbar buttons and context menu items share the same click
        /// handlers, and the grid uses full-row selection with only the include column editable.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FogCatchmentTopologyErrorViewer));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiFlashErrors = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiFlashFeatures = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiZoomTo = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiCheckErrors = new System.Windows.Forms.ToolStripMenuItem();
            this.cmiUncheckErrors = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.lblShow = new System.Windows.Forms.ToolStripLabel();
            this.cmbErrorFilter = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFlashFeatures = new System.Windows.Forms.ToolStripButton();
            this.btnFlashErrors = new System.Windows.Forms.ToolStripButton();
            this.btnZoomToErrors = new System.Windows.Forms.ToolStripButton();
            this.btnCheckErrors = new System.Windows.Forms.ToolStripButton();
            this.btnUncheckErrors = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.lblMethod = new System.Windows.Forms.ToolStripLabel();
            this.cmbAutoFixMethod = new System.Windows.Forms.ToolStripComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblErrorsCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblErrorsCountValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.dgvErrors = new System.Windows.Forms.DataGridView();
            this.colIsIncluded = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colRuleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRuleType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAbsoluteProblemArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRelativeProblemArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFeatures = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrors)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.toolTip1.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.toolTip1.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiFlashErrors,
            this.cmiFlashFeatures,
            this.cmiZoomTo,
            this.cmiCheckErrors,
            this.cmiUncheckErrors});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.toolTip1.SetToolTip(this.contextMenuStrip1, resources.GetString("contextMenuStrip1.ToolTip"));
            // 
            // cmiFlashErrors
            // 
            resources.ApplyResources(this.cmiFlashErrors, "cmiFlashErrors");
            this.cmiFlashErrors.Name = "cmiFlashErrors";
            this.cmiFlashErrors.Click += new System.EventHandler(this.FlashErrorsClick);
            // 
            // cmiFlashFeatures
            // 
            resources.ApplyResources(this.cmiFlashFeatures, "cmiFlashFeatures");
            this.cmiFlashFeatures.Name = "cmiFlashFeatures";
            this.cmiFlashFeatures.Click += new System.EventHandler(this.FlashFeaturesClick);
            // 
            // cmiZoomTo
            // 
            resources.ApplyResources(this.cmiZoomTo, "cmiZoomTo");
            this.cmiZoomTo.Name = "cmiZoomTo";
            this.cmiZoomTo.Click += new System.EventHandler(this.ZoomToErrorsClick);
            // 
            // cmiCheckErrors
            // 
            resources.ApplyResources(this.cmiCheckErrors, "cmiCheckErrors");
            this.cmiCheckErrors.Name = "cmiCheckErrors";
            this.cmiCheckErrors.Click += new System.EventHandler(this.CheckErrorsClick);
            // 
            // cmiUncheckErrors
            // 
            resources.ApplyResources(this.cmiUncheckErrors, "cmiUncheckErrors");
            this.cmiUncheckErrors.Name = "cmiUncheckErrors";
            this.cmiUncheckErrors.Click += new System.EventHandler(this.UncheckErrorsClick);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblShow,
            this.cmbErrorFilter,
            this.toolStripSeparator1,
            this.btnFlashFeatures,
            this.btnFlashErrors,
            this.btnZoomToErrors,
            this.btnCheckErrors,
            this.btnUncheckErrors,
            this.toolStripSeparator2,
            this.lblMethod,
            this.cmbAutoFixMethod});
            this.toolStrip1.Name = "toolStrip1";
            this.toolTip1.SetToolTip(this.toolStrip1, resources.GetString("toolStrip1.ToolTip"));
            // 
            // lblShow
            // 
            resources.ApplyResources(this.lblShow, "lblShow");
            this.lblShow.Name = "lblShow";
            // 
            // cmbErrorFilter
            // 
            resources.ApplyResources(this.cmbErrorFilter, "cmbErrorFilter");
            this.cmbErrorFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbErrorFilter.Name = "cmbErrorFilter";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // btnFlashFeatures
            // 
            resources.ApplyResources(this.btnFlashFeatures, "btnFlashFeatures");
            this.btnFlashFeatures.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFlashFeatures.Name = "btnFlashFeatures";
            this.btnFlashFeatures.Click += new System.EventHandler(this.FlashFeaturesClick);
            // 
            // btnFlashErrors
            // 
            resources.ApplyResources(this.btnFlashErrors, "btnFlashErrors");
            this.btnFlashErrors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnFlashErrors.Name = "btnFlashErrors";
            this.btnFlashErrors.Click += new System.EventHandler(this.FlashErrorsClick);
            // 
            // btnZoomToErrors
            // 
            resources.ApplyResources(this.btnZoomToErrors, "btnZoomToErrors");
            this.btnZoomToErrors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnZoomToErrors.Name = "btnZoomToErrors";
            this.btnZoomToErrors.Click += new System.EventHandler(this.ZoomToErrorsClick);
            // 
            // btnCheckErrors
            // 
            resources.ApplyResources(this.btnCheckErrors, "btnCheckErrors");
            this.btnCheckErrors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCheckErrors.Name = "btnCheckErrors";
            this.btnCheckErrors.Click += new System.EventHandler(this.CheckErrorsClick);
            // 
            // btnUncheckErrors
            // 
            resources.ApplyResources(this.btnUncheckErrors, "btnUncheckErrors");
            this.btnUncheckErrors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUncheckErrors.Name = "btnUncheckErrors";
            this.btnUncheckErrors.Click += new System.EventHandler(this.UncheckErrorsClick);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // lblMethod
            // 
            resources.ApplyResources(this.lblMethod, "lblMethod");
            this.lblMethod.Name = "lblMethod";
            // 
            // cmbAutoFixMethod
            // 
            resources.ApplyResources(this.cmbAutoFixMethod, "cmbAutoFixMethod");
            this.cmbAutoFixMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAutoFixMethod.Name = "cmbAutoFixMethod";
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblErrorsCount,
            this.lblErrorsCountValue});
            this.statusStrip1.Name = "statusStrip1";
            this.toolTip1.SetToolTip(this.statusStrip1, resources.GetString("statusStrip1.ToolTip"));
            // 
            // lblErrorsCount
            // 
            resources.ApplyResources(this.lblErrorsCount, "lblErrorsCount");
            this.lblErrorsCount.Name = "lblErrorsCount";
            // 
            // lblErrorsCountValue
            // 
            resources.ApplyResources(this.lblErrorsCountValue, "lblErrorsCountValue");
            this.lblErrorsCountValue.Name = "lblErrorsCountValue";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Name = "btnHelp";
            this.toolTip1.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.HelpClick);
            // 
            // dgvErrors
            // 
            resources.ApplyResources(this.dgvErrors, "dgvErrors");
            this.dgvErrors.AllowUserToAddRows = false;
            this.dgvErrors.AllowUserToDeleteRows = false;
            this.dgvErrors.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvErrors.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIsIncluded,
            this.colRuleName,
            this.colRuleType,
            this.colAbsoluteProblemArea,
            this.colRelativeProblemArea,
            this.colFeatures});
            this.dgvErrors.Name = "dgvErrors";
            this.dgvErrors.RowHeadersVisible = false;
            this.dgvErrors.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip1.SetToolTip(this.dgvErrors, resources.GetString("dgvErrors.ToolTip"));
            this.dgvErrors.SelectionChanged += new System.EventHandler(this.dgvErrors_SelectionChanged);
            // 
            // colIsIncluded
            // 
            this.colIsIncluded.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colIsIncluded.FillWeight = 20F;
            resources.ApplyResources(this.colIsIncluded, "colIsIncluded");
            this.colIsIncluded.Name = "colIsIncluded";
            // 
            // colRuleName
            // 
            this.colRuleName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colRuleName.FillWeight = 50F;
            resources.ApplyResources(this.colRuleName, "colRuleName");
            this.colRuleName.Name = "colRuleName";
            this.colRuleName.ReadOnly = true;
            this.colRuleName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colRuleType
            // 
            this.colRuleType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colRuleType.FillWeight = 40F;
            resources.ApplyResources(this.colRuleType, "colRuleType");
            this.colRuleType.Name = "colRuleType";
            this.colRuleType.ReadOnly = true;
            // 
            // colAbsoluteProblemArea
            // 
            this.colAbsoluteProblemArea.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colAbsoluteProblemArea, "colAbsoluteProblemArea");
            this.colAbsoluteProblemArea.Name = "colAbsoluteProblemArea";
            this.colAbsoluteProblemArea.ReadOnly = true;
            // 
            // colRelativeProblemArea
            // 
            this.colRelativeProblemArea.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colRelativeProblemArea.FillWeight = 70F;
            resources.ApplyResources(this.colRelativeProblemArea, "colRelativeProblemArea");
            this.colRelativeProblemArea.Name = "colRelativeProblemArea";
            this.colRelativeProblemArea.ReadOnly = true;
            // 
            // colFeatures
            // 
            this.colFeatures.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colFeatures.FillWeight = 120F;
            resources.ApplyResources(this.colFeatures, "colFeatures");
            this.colFeatures.Name = "colFeatures";
            this.colFeatures.ReadOnly = true;
            // 
            // FogCatchmentTopologyErrorViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.dgvErrors);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "FogCatchmentTopologyErrorViewer";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FogCatchmentTopologyErrorViewer_KeyDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvErrors)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
