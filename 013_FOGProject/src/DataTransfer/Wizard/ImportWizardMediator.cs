/*
 * Builds and runs the dataset-association rows of an import wizard. For each project element named
 * in a list, it adds a row panel with a checkbox, a dataset combo box and a field-mapping button,
 * and stores one association object in the Tag of the row and of its controls. Callers fill the
 * name lists with InitializePageControls, build rows into a container with a Create...Controls
 * method (which puts a PanelProperties object in the container's Tag), then call
 * ChangeAssociatedDataset to store a workspace layer there and fill the combos. Checkbox, combo
 * and button events update the association, its field mappings, the tooltips and the error
 * provider. CheckPanelErrors and GetAssociationsForFeatureClasses later read those error messages
 * back. Virtual members let subclasses change the association type, the dataset mapping step, the
 * mapping dialog, the combo content and the import info.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.DataTransfer.Workspaces;

namespace FOG.Project.DataTransfer.Wizard
{
    /// <summary>
    /// DialogTooltip and DialogErrorProvider are used without null checks when controls are built
    /// and when events run, so assign both before creating controls or initializing the mode combo.
    /// </summary>
    public class ImportWizardMediator
    {
        #region Instance Variables

        /// <summary>
        /// Resolves element names through its Structure indexer; every element looked up here is
        /// cast to IFogDataLayerSet for aliases, DB names and spatial references.
        /// </summary>
        protected IFogProject m_project;

        #endregion


        #region Constructors

        public ImportWizardMediator(IFogProject project)
        {
            m_project = project;
        }

        #endregion


        #region Public properties

        /// <summary>
        /// Owner window passed to ShowDialog when a row's field-mapping dialog is opened from its
        /// button.
        /// </summary>
        public IWin32Window ParentWindow { get; set; }

        /// <summary>
        /// Network section
        /// </summary>
        public List<string> StructureNames { get; private set; }

        /// <summary>
        /// Site Section
        /// </summary>
        public List<string> SiteNames { get; private set; }

        /// <summary>
        /// The two-list overload of InitializePageControls always sets this to an empty list; only
        /// the three-list overload fills it.
        /// </summary>
        public List<string> AuxiliaryImportTableNames { get; private set; }

        #endregion


        #region Public methods

        /// <summary>
        /// Wraps the combo box in a strategy that uses DialogTooltip, so the tooltip must already
        /// be set, and re-raises the strategy's mode changes through SelectedModeChanged.
        /// </summary>
        public void InitializeImportModeCombo(ComboBox comboBox)
        {
            ImportModeCombo = new ImportModeComboboxStrategy(comboBox, DialogTooltip);
            ImportModeCombo.Initialize();
            ImportModeCombo.SelectedModeChanged += ImportModeComboOnSelectedModeChanged;
        }

        /// <summary>
        /// Passes the strategy's sender and arguments through unchanged, so subscribers see the
        /// same values the strategy raised.
        /// </summary>
        private void ImportModeComboOnSelectedModeChanged(object sender, EventArgs e)
        {
            SelectedModeChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Reads the strategy created by InitializeImportModeCombo, so that method must run first.
        /// </summary>
        public ImportDataTransferMode SelectedMode
        {
            get { return ImportModeCombo.SelectedMode; }
        }

        #endregion


        #region Public events

        public event EventHandler SelectedModeChanged;

        #endregion


        #region Protected Properties

        /// <summary>
        /// Assigned only by InitializeImportModeCombo.
        /// </summary>
        private ImportModeComboboxStrategy ImportModeCombo { get; set; }

        /// <summary>
        /// Element for displaying error messages and notifies the user about an error
        /// </summary>
        public ToolTip DialogTooltip { get; set; }

        /// <summary>
        /// Its per-control messages act as row state: a non-empty message on a row's combo marks
        /// unmapped fields, and one on its checkbox marks an incompatible coordinate system;
        /// CheckPanelErrors and GetAssociationsForFeatureClasses read them back.
        /// </summary>
        public ErrorProvider DialogErrorProvider { get; set; }

        #endregion

        #region Public controls management methods

        /// <summary>
        /// Replaces all three lists with new ones on every call, so names from an earlier call are
        /// dropped; a null argument leaves the matching list empty.
        /// </summary>
        public void InitializePageControls(IEnumerable<string> structureNames, IEnumerable<string> siteNames)
        {
            StructureNames = new List<string>();
            if (structureNames != null)
            {
                StructureNames.AddRange(structureNames);
            }

            SiteNames = new List<string>();
            if (siteNames != null)
            {
                SiteNames.AddRange(siteNames);
            }

            AuxiliaryImportTableNames = new List<string>();
        }

        /// <summary>
        /// Calls the two-list overload first because that overload creates the auxiliary list the
        /// extra names are appended to.
        /// </summary>
        public void InitializePageControls(IEnumerable<string> structureNames, IEnumerable<string> siteNames, IEnumerable<string> auxiliaryImportTableNames)
        {
            InitializePageControls(structureNames, siteNames);
            if (auxiliaryImportTableNames != null)
            {
                AuxiliaryImportTableNames.AddRange(auxiliaryImportTableNames);
            }
        }

        /// <summary>
        /// Records the spatial reference of the source data in the container Tag; the combo handler
        /// compares it with each element's reference when MapFields reports a coordinate-system
        /// mismatch.
        /// </summary>
        public void CreateNetworkControls(Panel container, ISpatialReference originalSpatialReference)
        {
            container.Tag = new PanelProperties { OriginalSpatialReference = originalSpatialReference };
            CreateControls(container, StructureNames);
        }

        public void CreateSiteControls(Panel container, ISpatialReference originalSpatialReference)
        {
            container.Tag = new PanelProperties { OriginalSpatialReference = originalSpatialReference };
            CreateControls(container, SiteNames);
        }

        /// <summary>
        /// Leaves OriginalSpatialReference null, so any coordinate-system mismatch MapFields
        /// reports for these rows is always flagged as an error on the checkbox.
        /// </summary>
        public void CreateAuxiliaryImportTableControls(Panel container)
        {
            container.Tag = new PanelProperties();
            CreateControls(container, AuxiliaryImportTableNames);
        }

        /// <summary>
        /// Makes two passes over the names. The first measures every alias to find the widest
        /// checkbox so all rows line up; the second builds one 26-pixel row per name, stacked with
        /// a 5-pixel gap, so rows sit at y = 0, 31, 62 and so on. Each name must exist in
        /// m_project.Structure.
        /// </summary>
        private void CreateControls(Panel container, IEnumerable<string> fogElementNames)
        {
            const int panelsGap = 5;

            var nextPanelYLocation = 0; //next panel y position

            // count max width of checkboxes and comboboxes 
            var textSize = TextRenderer.MeasureText(Common.Properties.Resources.TEXT_FIELDS, Control.DefaultFont);
            // Width of the button caption plus 15 pixels of padding; the same width is subtracted
            // when sizing each combo box.
            var buttonWidth = textSize.Width + 15;
            var calcCheckboxTextlength = 0; // I add these, because sometimes a small checkbox textsize won't let me close the window, I have to enlarge it

            // Layout is suspended while rows are added and resumed once after the loop, so the
            // container lays out all rows in a single pass.
            container.SuspendLayout();
            foreach (var fogElementName in fogElementNames)
            {
                var element = m_project.Structure[fogElementName];
                textSize = TextRenderer.MeasureText(GetElementAliasForImport(element), Control.DefaultFont);
                // Adds 27 pixels for the check glyph and padding, so a 100-pixel alias gives a
                // 127-pixel checkbox; the largest such value is shared by all rows.
                var checkboxWidth = textSize.Width + 27;
                if (checkboxWidth > calcCheckboxTextlength)
                    calcCheckboxTextlength = checkboxWidth;
            }
            // THIS ITERATION happens for each FeatureClasses which represents the Structure content (or site content)
            foreach (var fogElementName in fogElementNames)
            {
                // Each row gets its own association, created through the virtual factory and
                // marked checked, so every row starts selected.
                IDataTransferDatasetAssociation associationInfo = InstantiateAssociation();

                #region Element (feature class) declaration

                var element = m_project.Structure[fogElementName];

                associationInfo.Checked = true;
                associationInfo.FogElementName = fogElementName;

                #endregion

                #region Panel creation

                // for each row add the proper size panel
                var elementPanel = CreatePanelForFogElement(container, associationInfo, fogElementName, nextPanelYLocation);

                // The row's own layout stays suspended until all three controls are added.
                elementPanel.SuspendLayout();

                #endregion

                #region Checkbox for the row added to the panel and register the created checkbox as association info

                // The checkbox is created first because the combo's width and position depend on
                // the checkbox's final width and right edge.
                CheckBox chkFieldName = CreateCheckBoxForFogElement(calcCheckboxTextlength, element, elementPanel, associationInfo);
                chkFieldName.CheckedChanged += DatasetCheckboxCheckedChanged;

                #endregion

                #region Combo box association for layer with the input csv

                // The combo is placed 10 pixels right of the checkbox and is sized so that
                // checkbox, combo and button fit in the row.
                var comboboxDatasetFeature = CreateComboBoxForFogElement(associationInfo, buttonWidth, chkFieldName, elementPanel);

                // Lets subclasses act on the new checkbox and combo before they are added to the
                // row panel.
                OnDatasetControlsCreated(fogElementName, chkFieldName, comboboxDatasetFeature);

                #endregion

                #region Select Fields button and add all the three control to the panel.

                // The button goes 10 pixels right of the combo, so the combo must already be sized
                // and placed.
                var selectFieldsBtn = CreateButtonForFogElement(associationInfo, elementPanel, comboboxDatasetFeature, buttonWidth);

                // The order matters: the checkbox is control 0, the combo control 1 and the button
                // control 2. The checkbox handler, GetAssociationsForFeatureClasses and
                // CheckPanelErrors read controls by these indexes, and GetNextControl follows this
                // order to find neighbours.
                elementPanel.Controls.AddRange(new Control[] { chkFieldName, comboboxDatasetFeature, selectFieldsBtn });

                #endregion

                elementPanel.ResumeLayout(false);
                elementPanel.PerformLayout();

                container.Controls.Add(elementPanel);

                // Advances by the row height plus the gap; with 26-pixel rows and a 5-pixel gap,
                // each row starts 31 pixels below the previous one.
                nextPanelYLocation = nextPanelYLocation + elementPanel.Size.Height + panelsGap;
            }
            container.ResumeLayout(false);
            container.PerformLayout();
        }

        private Button CreateButtonForFogElement(IDataTransferDatasetAssociation associationInfo, Panel panel, ComboBox comboBox, int buttonWidth)
        {
            // The button starts disabled, and the same assignment clears ButtonEnabled; it is
            // enabled only after a dataset is selected. Its top is centred in the row: with a
            // 26-pixel panel and a 21-pixel combo it is 13 - 10 = 3.
            Button button = new Button
            {
                Anchor = (AnchorStyles.Top | AnchorStyles.Right),
                AutoSize = false,
                Size = new Size(buttonWidth, comboBox.Size.Height),
                Location = new Point(comboBox.Right + 10, panel.Size.Height / 2 - (comboBox.Size.Height / 2)),
                Text = Common.Properties.Resources.TEXT_FIELDS,
                Enabled = associationInfo.ButtonEnabled = false
            };

            // This text becomes the tooltip's first line, which UpdateToolTips keeps while
            // replacing any lines after it.
            DialogTooltip.SetToolTip(button, Common.Properties.Resources.SET_FIELD_ASSOCIATIONS);

            button.Click += DatasetButtonClick;
            button.Tag = associationInfo;
            return button;
        }

        private ComboBox CreateComboBoxForFogElement(IDataTransferDatasetAssociation associationInfo, int buttonWidth, CheckBox checkBox, Panel panel)
        {
            // DropDownList prevents typed text, so the selection is always one of the dataset
            // items.
            ComboBox comboBoxDatasetFeature = new ComboBox
            {
                Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right),
                DropDownStyle = ComboBoxStyle.DropDownList
            };
            // The width is the panel width minus three 10-pixel gaps, the checkbox width and the
            // button width; for example 400 - 30 - 127 - 60 = 183.
            comboBoxDatasetFeature.Size = new Size(panel.Width - (3 * 10) - checkBox.Width - buttonWidth, comboBoxDatasetFeature.PreferredHeight);
            comboBoxDatasetFeature.Location = new Point(checkBox.Right + 10, panel.Size.Height / 2 - comboBoxDatasetFeature.Size.Height / 2);
            comboBoxDatasetFeature.MaxDropDownItems = 8;
            // The drop-down starts as wide as the combo; SetDropDownWidthToFitAll widens it once
            // items are loaded.
            comboBoxDatasetFeature.DropDownWidth = comboBoxDatasetFeature.Size.Width;
            // Items stay in insertion order, so an index computed over the list of table names
            // matches the combo's item index.
            comboBoxDatasetFeature.Sorted = false;

            DialogTooltip.SetToolTip(comboBoxDatasetFeature, Common.Properties.Resources.SELECT_ASSOCIATED_FEATURE_CLASS);

            // Setting SelectedIndex from code also raises this event, so selections made by
            // ChangeAssociatedDataset and UpdateMappingByExternalFile run the same mapping logic
            // as user picks.
            comboBoxDatasetFeature.SelectedIndexChanged += DatasetComboboxSelectedIndexChanged;
            comboBoxDatasetFeature.Tag = associationInfo;
            return comboBoxDatasetFeature;
        }

        /// <summary>
        /// Every checkbox gets the shared width from the first pass so the combos align;
        /// AutoEllipsis shortens aliases that still do not fit. It is centred vertically in the
        /// 26-pixel row.
        /// </summary>
        private CheckBox CreateCheckBoxForFogElement(int textLength, IFogElement element, Panel panel, IDataTransferDatasetAssociation associationInfo)
        {
            var chkFieldName = new CheckBox
            {
                Anchor = (AnchorStyles.Top | AnchorStyles.Left),
                Checked = associationInfo.Checked
            };
            chkFieldName.Location = new Point(5, panel.Size.Height / 2 - (chkFieldName.Size.Height / 2));
            chkFieldName.Text = GetElementAliasForImport(element);
            chkFieldName.Size = new Size(textLength, chkFieldName.Size.Height);
            chkFieldName.AutoEllipsis = true;

            // The tooltip names the element by the same alias shown as the checkbox text.
            DialogTooltip.SetToolTip(chkFieldName, string.Format(Common.Properties.Resources.SELECT_UNSELECT_FEATURE_CLASS_TEMPLATE, chkFieldName.Text));
            chkFieldName.Tag = associationInfo;
            return chkFieldName;
        }

        /// <summary>
        /// The row spans the container width minus 5 pixels on each side and stretches with it. Its
        /// Name is the element name, and its Tag holds the association that handlers and
        /// GetDatasetAssociationPanels look for.
        /// </summary>
        private static Panel CreatePanelForFogElement(Panel container, IDataTransferDatasetAssociation associationInfo, string fogElementName, int yLocation)
        {
            Panel elementPanel = new Panel
            {
                Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right),
                AutoScroll = false,
                BorderStyle = BorderStyle.None,
                Location = new Point(5, yLocation),
                Size = new Size(container.Width - (5 * 2), 26),
                Tag = associationInfo,
                Name = fogElementName,
            };
            elementPanel.Tag = associationInfo;
            return elementPanel;
        }

        /// <summary>
        /// Default association keeps field mappings in a case-insensitive dictionary; subclasses
        /// can return another implementation.
        /// </summary>
        protected virtual IDataTransferDatasetAssociation InstantiateAssociation()
        {
            return new AssociationInfo();
        }

        /// <summary>
        /// Hook that does nothing by default.
        /// </summary>
        protected virtual void OnDatasetControlsCreated(string fogElementName, CheckBox checkBox, ComboBox comboBox) { }

        /// <summary>
        /// Stores the checked state in the association. The combo is enabled only while the row is
        /// checked, and the button only while it is checked and a dataset is selected. It returns
        /// early if the row does not yet hold all three controls, because it reads them by index.
        /// </summary>
        private void DatasetCheckboxCheckedChanged(object sender, EventArgs e)
        {
            var checkbox = (CheckBox)sender;
            var elementPanel = checkbox.Parent as Panel;
            if (elementPanel == null)
                return;

            var associationInfo = elementPanel.Tag as IDataTransferDatasetAssociation;
            if (associationInfo == null)
                return;

            associationInfo.Checked = checkbox.Checked;
            if (elementPanel.Controls.Count <= 2)
                return;
            var combobox = (ComboBox)elementPanel.Controls[1];
            var button = (Button)elementPanel.Controls[2];

            combobox.Enabled = associationInfo.Checked;
            associationInfo.ButtonEnabled = button.Enabled = combobox.SelectedItem != null && associationInfo.Checked;
        }

        /// <summary>
        /// Runs on user picks and on code setting SelectedIndex. It does nothing until
        /// ChangeAssociatedDataset has stored a workspace layer in the container's PanelProperties.
        /// Otherwise it records the chosen dataset, enables the button, has the workspace rules for
        /// the element map fields into the association's MappedFields, and turns the result flags
        /// into error-provider messages on the checkbox and the combo.
        /// </summary>
        private void DatasetComboboxSelectedIndexChanged(object sender, EventArgs e)
        {
            var combobox = (ComboBox)sender;
            var elementPanel = combobox.Parent;
            var associationInfo = (IDataTransferDatasetAssociation)combobox.Tag;

            if (elementPanel == null || elementPanel.Parent == null)
                return;

            var panelProperties = (PanelProperties)elementPanel.Parent.Tag;
            var workspaceLayer = panelProperties.WorkspaceLayer;
            if (workspaceLayer == null)
                return;

            var datasetItem = (DatasetComboBoxItem)combobox.SelectedItem;
            if (workspaceLayer == null || datasetItem == null)
                return;

            EstablishDatasetMapping(associationInfo, datasetItem);

            // Relies on insertion order: one step back from the combo is the checkbox, and one
            // step forward is the button.
            var checkboxControl = elementPanel.GetNextControl(combobox, false);
            var buttonControl = elementPanel.GetNextControl(combobox, true);

            // The button and ButtonEnabled become true only when the row is checked and has a
            // dataset name.
            buttonControl.Enabled = associationInfo.ButtonEnabled = associationInfo.HasActiveAssociation;
            // The table stays null when no dataset name is set, and MapFields is then called with
            // null.
            ITable externalFeatureClass = null;
            if (associationInfo.IsFeatureClassMapped)
            {
                externalFeatureClass = workspaceLayer.TryGetTable(associationInfo.ExternalFeatureClassName);
            }

            // The MappingResult value is a set of flags, each tested bitwise below.
            var result = ((TableAssociations)workspaceLayer.Workspace.Rules[associationInfo.FogElementName]).MapFields(externalFeatureClass, associationInfo.MappedFields);
            if ((result & MappingResult.NotCompatibleCoordinateSystemExists) == MappingResult.NotCompatibleCoordinateSystemExists)
            {
                // A coordinate-system mismatch is excused only when the workspace type is Other
                // and the panel's recorded original reference is compatible with the element's
                // reference; otherwise the checkbox gets the error message.
                if (!(workspaceLayer.Workspace.WorkspaceType == ImportWorkspaceType.Other && panelProperties.OriginalSpatialReference != null &&
                      SpatialReferenceUtils.AreSpatialReferencesCompatible(((IFogDataLayerSet)m_project.Structure[associationInfo.FogElementName]).ESRISpatialReference,
                          panelProperties.OriginalSpatialReference)))
                {
                    DialogErrorProvider.SetError(checkboxControl, Common.Properties.Resources.NOT_COMPATIBLE_COORDINATE_SYSTEM);
                }
                else
                {
                    DialogErrorProvider.SetError(checkboxControl, string.Empty);
                }
            }
            else
            {
                DialogErrorProvider.SetError(checkboxControl, string.Empty);
            }

            // Computes the percentage of mapping entries with a non-empty external field. For
            // example, 3 of 4 gives 75; an empty dictionary gives 0/0 = NaN, which is shown as 0.
            if ((result & MappingResult.NotFullMapping) == MappingResult.NotFullMapping)
            {
                var mappedFieldCount = 0;
                foreach (var kvp in associationInfo.MappedFields)
                {
                    if (!string.IsNullOrEmpty(kvp.Value))
                    {
                        mappedFieldCount += 1;
                    }
                }

                var mappingSuccess = (double)(mappedFieldCount * 100) / associationInfo.MappedFields.Count;
                var matching = double.IsNaN(mappingSuccess) ? 0 : (int)mappingSuccess;

                UpdateToolTips(combobox, buttonControl, matching);

                // Any partial mapping leaves an error on the combo, which excludes the row from
                // GetAssociationsForFeatureClasses until the error is cleared.
                DialogErrorProvider.SetError(combobox, Common.Properties.Resources.SOME_FIELDS_ARE_NOT_ASSOCIATED);
            }
            else
            {
                DialogErrorProvider.SetError(combobox, string.Empty);
            }
        }

        /// <summary>
        /// By default only stores the selected table name; subclasses can record more from the
        /// item.
        /// </summary>
        protected virtual void EstablishDatasetMapping(IDataTransferDatasetAssociation associationInfo, DatasetComboBoxItem selectedDatasetItem)
        {
            associationInfo.ExternalFeatureClassName = selectedDatasetItem.TableName;
        }

        /// <summary>
        /// Shared by the button click (showDialog true) and UpdateErrorCheck (showDialog false). It
        /// returns silently unless the container has a workspace layer, the previous control is a
        /// combo, the row has an association, and its dataset name is a key of
        /// ExternalFeatureClasses.
        /// </summary>
        private void CheckAssiciationsForButton(Control button, bool showDialog)
        {
            var elementPanel = button.Parent;
            if (elementPanel == null || elementPanel.Parent == null)
                return;
            var workspaceLayer = ((PanelProperties)elementPanel.Parent.Tag).WorkspaceLayer;
            if (workspaceLayer == null)
                return;

            var datasetCombobox = elementPanel.GetNextControl(button, false) as ComboBox;
            if (datasetCombobox == null)
                return;

            var associationInfo = elementPanel.Tag as IDataTransferDatasetAssociation;
            if (associationInfo == null)
                return;

            var importedFeatureClassName = associationInfo.ExternalFeatureClassName;
            if (string.IsNullOrEmpty(importedFeatureClassName))
                return;
            if (!workspaceLayer.ExternalFeatureClasses.ContainsKey(importedFeatureClassName))
                return;

            var fogElement = m_project.Structure[associationInfo.FogElementName];

            using (var fieldMappingDialog = CreateFieldsMappingDialog(fogElement, workspaceLayer, associationInfo))
            {
                //Opening the dialog is triggered by button. checking if there are any errors are triggered when switching in the combo.
                fieldMappingDialog.AssociatedFields = associationInfo.MappedFields;
                // Without the dialog, the result counts as OK, so the current mappings are
                // re-evaluated and written back as if the user had accepted them; Cancel leaves
                // the association unchanged.
                var dialogResult = !showDialog ? DialogResult.OK : fieldMappingDialog.ShowDialog(ParentWindow);
                if (dialogResult == DialogResult.OK)
                {
                    // Called only when the dialog was not shown, before its match count and
                    // required-field state are read.
                    if (!showDialog)
                        fieldMappingDialog.UpdateMatchCountAndRequiredFieldsAssociated();

                    // Mappings and default values are copied back before the using block disposes
                    // the dialog.
                    associationInfo.MappedFields = fieldMappingDialog.AssociatedFields;
                    associationInfo.DefaultValues = fieldMappingDialog.DefaultValues;

                    UpdateToolTips(datasetCombobox, button, fieldMappingDialog.MatchCount);

                    // A non-empty message here marks the row as having unmapped fields for
                    // CheckPanelErrors and GetAssociationsForFeatureClasses.
                    DialogErrorProvider.SetError(datasetCombobox, fieldMappingDialog.AreRequiredFieldsAssociated
                            ? string.Empty
                            : Common.Properties.Resources.SOME_REQUIRED_FIELDS_ARE_NOT_MAPPED);
                }
            }
        }

        /// <summary>
        /// Opens the mapping dialog for the clicked row's button.
        /// </summary>
        private void DatasetButtonClick(object sender, EventArgs e)
        {
            var button = (Control)sender;
            CheckAssiciationsForButton(button, true);
        }

        /// <summary>
        /// Default dialog gets the element and the table found for the association's dataset name;
        /// subclasses can supply another dialog.
        /// </summary>
        protected virtual IDataTransferWizardFieldmappingDialog CreateFieldsMappingDialog(IFogElement fogElement, ImportedWorkspaceLayer workspaceLayer, IDataTransferDatasetAssociation associationInfo)
        {
            var importedFeatureClassName = associationInfo.ExternalFeatureClassName;
            return new ImportWizardFieldMappingDialog(fogElement, workspaceLayer.TryGetTable(importedFeatureClassName));
        }

        /// <summary>
        /// Keeps only the first line of each control's current tooltip and appends one line with
        /// the match count, so repeated calls replace the count instead of adding lines. Splitting
        /// on the newline characters with empty entries removed handles both CR and LF.
        /// </summary>
        private void UpdateToolTips(Control combobox, Control button, int matchCount)
        {
            var tooltip = Environment.NewLine + string.Format(Common.Properties.Resources.IMPORT_WIZARD_FIELD_MAPPING_NUMBER_OF_MATCHING, matchCount);

            var comboboxToolTip = DialogTooltip.GetToolTip(combobox).Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0];
            DialogTooltip.SetToolTip(combobox, comboboxToolTip + tooltip);

            var buttonToolTip = DialogTooltip.GetToolTip(button).Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0];
            DialogTooltip.SetToolTip(button, buttonToolTip + tooltip);
        }

        #endregion

        #region Auxiliary methods

        /// <summary>
        /// Prefers the display name and falls back to DBName when the display name is null or
        /// empty; the element must be an IFogDataLayerSet.
        /// </summary>
        protected string GetElementAliasForImport(IFogElement element)
        {
            var dataLayerSet = (IFogDataLayerSet)element;
            return string.IsNullOrEmpty(dataLayerSet.DisplayName) ? dataLayerSet.DBName : dataLayerSet.DisplayName;
        }

        /// <summary>
        /// Widens the drop-down to the widest item text, adding the scrollbar width when there are
        /// more items than MaxDropDownItems (8 for row combos); it is never narrower than the combo
        /// itself. For example, with 10 items, a widest item of 150 and a combo of 183, the width
        /// is max(150 + scrollbar, 183).
        /// </summary>
        public void SetDropDownWidthToFitAll(ComboBox cmb)
        {
            var maxWidth = cmb.Width;
            for (int i = 0, n = cmb.Items.Count; i < n; i++)
            {
                var itemText = cmb.Items[i].ToString();
                if (!string.IsNullOrEmpty(itemText))
                    maxWidth = Math.Max(TextRenderer.MeasureText(itemText, cmb.Font).Width + (n > cmb.MaxDropDownItems ? SystemInformation.VerticalScrollBarWidth : 0), maxWidth);
            }
            cmb.DropDownWidth = maxWidth;
        }

        /// <summary>
        /// Every child of the container is cast to Panel, and each button in each row has its
        /// mappings re-evaluated without showing the dialog.
        /// </summary>
        private void UpdateErrorCheck(Panel panel)
        {
            foreach (Panel panelSurfaceTable in panel.Controls)
            {
                var controlCollection = panelSurfaceTable.Controls;
                if (controlCollection != null)
                {
                    foreach (Control control in controlCollection)
                    {
                        var button = control as Button;
                        if (button != null)
                        {
                            CheckAssiciationsForButton(button, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies saved mappings. For each row it finds the saved dataset whose Name equals the
        /// element's DBName, selects the combo item whose real table name equals the saved external
        /// name, then replaces MappedFields with the saved pairs. Selecting the item first runs the
        /// combo handler's automatic mapping, so the saved pairs written afterwards take
        /// precedence. UpdateErrorCheck then refreshes tooltips and errors.
        /// </summary>
        public void UpdateMappingByExternalFile(Panel controlsContainer, ImportedWorkspaceLayer importWorkspaceLayer, WorkspaceMappingInfo externalMappingInfo)
        {
            if (importWorkspaceLayer == null)
            {
                throw new FogImportFromWorkspaceException(Common.Properties.Resources.CANT_APPLY_MAPPING_WITHOUT_DATASET);
            }
            if (externalMappingInfo == null)
            {
                throw new ArgumentNullException("externalMappingInfo");
            }

            //Make mapping
            if (controlsContainer == null)
                throw new ArgumentNullException("controlsContainer");

            var controls = GetDatasetAssociationPanels(controlsContainer);
            foreach (Control panel in controls)
            {
                var associationInfo = (IDataTransferDatasetAssociation)panel.Tag;
                foreach (Control control in panel.Controls)
                {
                    if (!(control is ComboBox)) continue;
                    var comboBox = (ComboBox)control;
                    // Names are built from the items in combo order, so an index into this list is
                    // also a combo index.
                    var featureClassNames = comboBox.Items.Cast<DatasetComboBoxItem>()
                        .Select(item => importWorkspaceLayer.Workspace.GetRealMdbTableName(item.ToString())).ToList();
                    if (string.IsNullOrEmpty(associationInfo.FogElementName)) continue;
                    var fogElementDbName = ((IFogDataLayerSet)m_project.Structure[associationInfo.FogElementName]).DBName;
                    var datasetMappingInfo =
                        externalMappingInfo.DatasetMappingInfoList.FirstOrDefault(dataset => dataset.Name == fogElementDbName);
                    if (datasetMappingInfo == null) continue;

                    var featureClassExternalName =
                        featureClassNames.FirstOrDefault(featureClassName => featureClassName == datasetMappingInfo.ExternalName);
                    if (string.IsNullOrEmpty(featureClassExternalName)) continue;

                    //Set index of combobox
                    var index =  featureClassNames.IndexOf(featureClassExternalName);
                    if(index > -1)
                        comboBox.SelectedIndex = index;

                    //Copy mapping info to association object.
                    associationInfo.MappedFields.Clear();
                    foreach (var mapping in datasetMappingInfo.FieldMappingList)
                    {
                        associationInfo.MappedFields[mapping.Field] = mapping.ExternalField;
                    }
                }
            }
            UpdateErrorCheck(controlsContainer);
        }

        /// <summary>
        /// Stores the layer in the container's PanelProperties first, so the combo handler fired by
        /// setting SelectedIndex below can find it. Each row's combo is refilled with the datasets
        /// of the content type its rules require, and the rules choose the initial selection.
        /// </summary>
        public void ChangeAssociatedDataset(Panel controlsContainer, ImportedWorkspaceLayer importWorkspaceLayer, bool exactMatchOfTableNames)
        {
            if (importWorkspaceLayer == null)
                throw new ArgumentNullException("importWorkspaceLayer");
            if (controlsContainer == null)
                throw new ArgumentNullException("controlsContainer");

            ((PanelProperties)controlsContainer.Tag).WorkspaceLayer = importWorkspaceLayer;
            var controls = GetDatasetAssociationPanels(controlsContainer);
            foreach (Control panel in controls)
            {
                var associationInfo = (IDataTransferDatasetAssociation)panel.Tag;
                // The rules are looked up by element name before the empty-name check below, so
                // every row's element name must have rules in the workspace.
                var rules = importWorkspaceLayer.Workspace.Rules[associationInfo.FogElementName];
                var contentCollection = GetContentCollection(importWorkspaceLayer, (ImportContentType)rules.ContentType);
                var featureClassNames = new List<string>(contentCollection.Select(item => importWorkspaceLayer.Workspace.GetRealMdbTableName(item.ToString())));
                // A row with no datasets of its type is disabled, and
                // GetAssociationsForFeatureClasses skips disabled rows.
                panel.Enabled = contentCollection.Length != 0;
                foreach (Control control in panel.Controls)
                {
                    if (!(control is ComboBox)) continue;
                    var combobox = (ComboBox)control;
                    combobox.Items.Clear();
                    combobox.Items.AddRange(contentCollection);
                    SetDropDownWidthToFitAll(combobox);

                    if (string.IsNullOrEmpty(associationInfo.FogElementName)) continue;
                    //Set index of combobox
                    var index = rules.GetAppropriateTableNameIndex(featureClassNames, exactMatchOfTableNames);
                    if (index > -1)
                        combobox.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Default content is one item per dataset name of the requested type, in the layer's
        /// order.
        /// </summary>
        protected virtual DatasetComboBoxItem[] GetContentCollection(ImportedWorkspaceLayer workspaceLayer, ImportContentType contentType)
        {
            return workspaceLayer.GetDatasetNamesByType(contentType).Select(name => new DatasetComboBoxItem(name)).ToArray();
        }

        /// <summary>
        /// Drops the workspace layer, empties the combos, disables the buttons, clears each
        /// association's dataset name and mappings, and removes every error message. Checked states
        /// and DefaultValues are kept.
        /// </summary>
        public void ResetControls(Panel controlsContainer)
        {
            ((PanelProperties)controlsContainer.Tag).WorkspaceLayer = null;
            var controls = GetDatasetAssociationPanels(controlsContainer);
            foreach (Control panel in controls)
            {
                var associationInfo = (IDataTransferDatasetAssociation)panel.Tag;
                foreach (Control control in panel.Controls)
                {
                    if (control is ComboBox)
                        ((ComboBox)control).Items.Clear();
                    else if (control is Button)
                        ((Button)control).Enabled = false;
                }
                associationInfo.ExternalFeatureClassName = null;
                associationInfo.ButtonEnabled = false;
                associationInfo.MappedFields.Clear();
            }
            DialogErrorProvider.Clear();
        }

        /// <summary>
        /// Uses the container's association rows as the control list.
        /// </summary>
        public Dictionary<string, IFogProjectTableImportInfo> GetAssociationsForFeatureClasses(Panel parentPanelControl, ImportedWorkspaceLayer importWorkspaceLayer, ref int maxRange)
        {
            return GetAssociationsForFeatureClasses(GetDatasetAssociationPanels(parentPanelControl), importWorkspaceLayer, ref maxRange);
        }

        /// <summary>
        /// Returns import info only for rows that are enabled, have no error on their combo, are
        /// checked, have an element name, and whose dataset name is in ExternalFeatureClasses with
        /// non-null data. maxRange is increased by each included dataset's row count and not reset,
        /// so callers can total it over several containers. A null layer or a null control list
        /// gives an empty result.
        /// </summary>
        public Dictionary<string, IFogProjectTableImportInfo> GetAssociationsForFeatureClasses(IEnumerable<Control> controls, ImportedWorkspaceLayer importWorkspaceLayer, ref int maxRange)
        {
            var result = new Dictionary<string, IFogProjectTableImportInfo>();
            if ((importWorkspaceLayer == null) || (controls == null))
                return result;
            foreach (var control in controls)
            {
                // Control 1 of a row is its combo, by creation order.
                var comboBox = control.Controls[1];
                if (!control.Enabled || comboBox == null || !string.IsNullOrEmpty(DialogErrorProvider.GetError(comboBox))) continue;
                var associationInfo = (IDataTransferDatasetAssociation)control.Tag;
                ImportedDataset data;
                if (!associationInfo.Checked || string.IsNullOrEmpty(associationInfo.FogElementName) ||
                    string.IsNullOrEmpty(associationInfo.ExternalFeatureClassName) ||
                    !importWorkspaceLayer.ExternalFeatureClasses.TryGetValue(associationInfo.ExternalFeatureClassName, out data)) continue;
                if (data.Data == null)
                    continue;
                maxRange += GdbUtils.GetRowCount(data.Data);
                result.Add(associationInfo.FogElementName, CreateImportInfo(associationInfo, data));
            }
            return result;
        }

        /// <summary>
        /// Lazily yields the direct children that have children and an association Tag; the
        /// container is read only when the result is enumerated.
        /// </summary>
        public IEnumerable<Control> GetDatasetAssociationPanels(Panel parentContainer)
        {
            foreach (Control control in parentContainer.Controls)
            {
                if (control != null && control.HasChildren && control.Tag is IDataTransferDatasetAssociation)
                {
                    yield return control;
                }
            }
        }

        /// <summary>
        /// Passes the association's own MappedFields and DefaultValues dictionaries, with null for
        /// the two middle arguments.
        /// </summary>
        protected virtual ImportInfo CreateImportInfo(IDataTransferDatasetAssociation associationInfo, ImportedDataset externalData)
        {
            return new ImportInfo(m_project.Structure[associationInfo.FogElementName], externalData.Data, associationInfo.MappedFields, null, null,
                associationInfo.DefaultValues);
        }

        /// <summary>
        /// The panel's Tag must hold PanelProperties, which the Create...Controls methods put
        /// there.
        /// </summary>
        public ISpatialReference GetPanelSpatialReference(Panel panel)
        {
            return ((PanelProperties)panel.Tag).OriginalSpatialReference;
        }

        /// <summary>
        /// Changes the reference the combo handler compares against; it takes effect on the next
        /// selection change.
        /// </summary>
        public void SetPanelSpatialReference(Panel panel, ISpatialReference spatialReference)
        {
            ((PanelProperties)panel.Tag).OriginalSpatialReference = spatialReference;
        }

        /// <summary>
        /// Both flags start false and can only become true. Only rows whose checkbox (control 0) is
        /// checked count: an error on the combo sets hasUnmappedFields, and an error on the
        /// checkbox sets hasIncompatibleSpatialReferences.
        /// </summary>
        public void CheckPanelErrors(Panel panel, out bool hasUnmappedFields, out bool hasIncompatibleSpatialReferences)
        {
            hasUnmappedFields = false;
            hasIncompatibleSpatialReferences = false;
            foreach (Control control in panel.Controls)
            {
                var checkBox = control.Controls[0] as CheckBox;
                if (checkBox == null || !checkBox.Checked)
                    continue;
                var comboBox = control.Controls[1];
                if (comboBox != null)
                {
                    hasUnmappedFields = hasUnmappedFields || !string.IsNullOrEmpty(DialogErrorProvider.GetError(comboBox));
                }
                hasIncompatibleSpatialReferences = hasIncompatibleSpatialReferences || !string.IsNullOrEmpty(DialogErrorProvider.GetError(checkBox));
            }
        }

        #endregion


        #region Nested types

        /// <summary>
        /// Keys of MappedFields are compared case-insensitively under the current culture, so
        /// "Name" and "NAME" refer to one entry. DefaultValues stays null until the mapping
        /// dialog's values are copied in.
        /// </summary>
        protected class AssociationInfo : IDataTransferDatasetAssociation
        {
            #region Constructors

            public AssociationInfo()
            {
                MappedFields = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
            }

            #endregion

            #region IDataTransferDatasetAssociation implementation

            public bool Checked { get; set; }

            public bool ButtonEnabled { get; set; }

            public string FogElementName { get; set; }

            public string ExternalFeatureClassName { get; set; }

            public IDictionary<string, object> DefaultValues { get; set; }

            public IDictionary<string, string> MappedFields { get; set; }

            /// <summary>
            /// True when a dataset name has been set.
            /// </summary>
            public bool IsFeatureClassMapped
            {
                get { return !string.IsNullOrEmpty(ExternalFeatureClassName); }
            }

            /// <summary>
            /// Requires both a checked row and a dataset name; it decides whether the field button
            /// is enabled after a selection.
            /// </summary>
            public bool HasActiveAssociation
            {
                get { return Checked && IsFeatureClassMapped; }
            }

            #endregion
        }

        /// <summary>
        /// Held in the Tag of each row container; it is shared by all rows in that container.
        /// </summary>
        protected class PanelProperties
        {
            #region Public properties

            /// <summary>
            /// Null until ChangeAssociatedDataset runs and after ResetControls; handlers do nothing
            /// while it is null.
            /// </summary>
            public ImportedWorkspaceLayer WorkspaceLayer { get; set; }

            public ISpatialReference OriginalSpatialReference { get; set; }

            #endregion
        }

        /// <summary>
        /// Combo item wrapping a dataset name; ToString returns that name, which the combo displays
        /// and the mapping code passes to GetRealMdbTableName.
        /// </summary>
        protected class DatasetComboBoxItem
        {
            #region Constructors

            public DatasetComboBoxItem(string tableName)
            {
                TableName = tableName;
            }

            #endregion


            #region Public properties

            public string TableName { get; private set; }

            #endregion

            public override string ToString()
            {
                return TableName;
            }
        }

        #endregion
    }
}
