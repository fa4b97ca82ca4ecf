/*
 * Runs a tabbed dialog that imports external data into the project by one of four routes: network
 * and structures, areas, auxiliary tables, or a native model database whose sections are picked
 * with check boxes. On the first three tabs, a workspace is opened through that tab's
 * HeWorkspaceFactory from a typed path, a catalog dialog or a map feature layer. The resulting
 * HeImportWorkspaceLayer is bound to mapping controls that HeImportWizardMediator builds inside
 * the tab's panel, and those field mappings can be saved to or loaded from XML. Pressing OK runs
 * the selected tab's pre-check, builds He7DataImportParameters from the mediator's associations
 * and passes them to RunImport, which pre-validates, imports through Importer and lists warnings.
 * The mediator is created in the constructor, before OnLoad builds the panels, and Importer has to
 * be set by the caller before any tabular import runs.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Common.Utilities;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.DataTransfer.Workspaces;
using FOG.Project.ExportImport;
using FOG.Project.HystemExtran7.DataTransferWizard.WorkspaceFactories;
using FOG.Project.HystemExtran7.DataTransferWizard.Wizard;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.HystemExtran7.Simulation;
using Evdania.Logger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using CommonResources = FOG.Common.Properties.Resources;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Wizard {
    /// <summary>
    /// Relies on m_project and m_appContext from ImportWizardDialog; OnFormClosed sets both to
    /// null, so nothing here may use them after the form closes.
    /// </summary>
    internal class HeImportWizardDialog : ImportWizardDialog {
        /// <summary>
        /// Recent-paths key shared by SaveMapping and LoadMapping, so a mapping saved on one tab is
        /// offered as the default file when loading on any tab.
        /// </summary>
        private const string LAST_MAPPING_FILE_PATH = "MappingFile";
        /// <summary>
        /// Passed to the warnings form as its line limit; RunImport also adds a truncation note to
        /// the form's header when the warning count exceeds it.
        /// </summary>
        private const int MAX_MESSAGE_LINES_COUNT = 200;
        /// <summary>
        /// Recent-paths key for the native database path; ImportFromIdbf stores the path under it
        /// and the constructor reads it back into m_idbfFileName.
        /// </summary>
        private const string LAST_IDBF_EXPORT_PATH_TASK = "IdbfExport";

        /// <summary>
        /// Each tabular tab has its own factory and layer pair; a layer field stays null until a
        /// workspace opens successfully, and the import methods set it back to null after an import
        /// runs.
        /// </summary>
        private HeWorkspaceFactory m_networkImportWorkspaceFactory;
        private HeImportWorkspaceLayer m_networkWorkspaceLayer;
        private HeWorkspaceFactory m_areaImportWorkspaceFactory;
        private HeImportWorkspaceLayer m_areaWorkspaceLayer;
        private HeWorkspaceFactory m_auxiliaryWorkspaceFactory;
        private HeImportWorkspaceLayer m_auxiliaryWorkspaceLayer;
        /// <summary>
        /// Kept in step with chbConvertValues by the handler attached in OnLoad, and copied into
        /// both TryToConvertValues and ImportOptions.ConvertValues of every tabular import.
        /// </summary>
        private bool m_tryConvertValueTypes;
        /// <summary>
        /// Builds and owns the mapping controls inside m_pnlNetwork, m_pnlArea and
        /// m_pnlAuxiliaries; this dialog reads associations, spatial references and the selected
        /// mode back through it.
        /// </summary>
        private readonly HeImportWizardMediator m_mediator;
        /// <summary>
        /// Spatial reference of the project's "Manhole" element, read in OnLoad and handed to the
        /// mediator as the default for the network and area panels.
        /// </summary>
        private ISpatialReference m_originalSpatialReference;
        /// <summary>
        /// Compared with the tab pages' Text, not their Name, when OnLoad picks the first tab to
        /// show; it stays empty unless SetPreSelectedTabpageOnLoad is called.
        /// </summary>
        private string m_preSelectedTabpageOnLoad = string.Empty;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cmbImportMode;
        private System.Windows.Forms.CheckBox chbConvertValues;
        private System.Windows.Forms.Label lblImportMode;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ToolTip tltImportWizard;
        private System.Windows.Forms.GroupBox grbSettings;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.CheckBox m_chkShowAllWarnings;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lblPrefix;
        private System.Windows.Forms.CheckBox chbAddPrefixToExistingOnly;
        private System.Windows.Forms.TextBox txbPrefix;
        private System.Windows.Forms.Panel pnlMainImportSettings;
        private System.Windows.Forms.TabControl m_tcImport;
        private System.Windows.Forms.TabPage m_tbpNewtorkAndStructures;
        private System.Windows.Forms.Panel pnlNetworkMapping;
        private System.Windows.Forms.Button btnSaveNetworkMapping;
        private FOGTextControl txtNetworkMappingFilePath;
        private System.Windows.Forms.Button btnLoadNetworkMapping;
        private System.Windows.Forms.Panel m_pnlNetwork;
        private System.Windows.Forms.Label lblWorkspacePath;
        private FOGTextControl txtNetworkWorkspacePath;
        private System.Windows.Forms.Button m_btnShowNetworkOpenDialog;
        private System.Windows.Forms.TabPage m_tbpArea;
        private System.Windows.Forms.Panel pnlAreaMapping;
        private FOGTextControl txtAreaMappingFilePath;
        private System.Windows.Forms.Button btnLoadAreaMapping;
        private System.Windows.Forms.Button btnSaveAreaMapping;
        private System.Windows.Forms.TextBox m_txtOriginalSpatialReference;
        private FOGTextControl m_txtAreaWorkspacePath;
        private System.Windows.Forms.Label m_lblDefaultSpatialReference;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_btnGetSpatialReference;
        private System.Windows.Forms.Button m_btnShowAreaOpenDialog;
        private System.Windows.Forms.Panel m_pnlArea;
        private System.Windows.Forms.TabPage m_tbpIdbf;
        private System.Windows.Forms.Panel m_pnlIdbf;
        private HeNativeImportSectionCheckBox chkIdbfEtran2D;
        private HeNativeImportSectionCheckBox chkIdbfKostra;
        private HeNativeImportSectionCheckBox chkIdbfCrossSectionsList;
        private HeNativeImportSectionCheckBox chkIdbfZebevParameters;
        private HeNativeImportSectionCheckBox chkIdbfHystemParameters;
        private HeNativeImportSectionCheckBox chkIdbfExtranParameters;
        private HeNativeImportSectionCheckBox chkIdbfGroups;
        private HeNativeImportSectionCheckBox chkIdbfRules;
        private HeNativeImportSectionCheckBox chkIdbfPollutants;
        private HeNativeImportSectionCheckBox chkIdbfPointSource;
        private HeNativeImportSectionCheckBox chkIdnfFlowPatterns;
        private HeNativeImportSectionCheckBox chkIdbfEvaporations;
        private HeNativeImportSectionCheckBox chkIdbfSoilTypes;
        private HeNativeImportSectionCheckBox chkIdbfRunoffParameters;
        private HeNativeImportSectionCheckBox chkIdbfSettlementTypes;
        private HeNativeImportSectionCheckBox chkIdbfStreets;
        private HeNativeImportSectionCheckBox chkIdbfCrossSections;
        private HeNativeImportSectionCheckBox chkIdbfRainSeries;
        private HeNativeImportSectionCheckBox chkIdbfRaingauges;
        private HeNativeImportSectionCheckBox chkIdbfAreas;
        private HeNativeImportSectionCheckBox chkIdbfNetwork;
        private System.Windows.Forms.Label lblIdbfDatabase;
        private FilePathControl m_idbfFileName;
        private System.Windows.Forms.TabPage m_tbpAuxiliaries;
        private System.Windows.Forms.Panel m_pnlAuxiliaries;
        private System.Windows.Forms.Label label3;
        private FOGTextControl m_txtAuxiliaryWorkspacePath;
        private System.Windows.Forms.Button m_btnShowAuxiliaryOpenDialog;
        private System.Windows.Forms.Panel pnlAuxiliaryMapping;
        private System.Windows.Forms.Button btnSaveAuxiliaryMapping;
        private FOGTextControl txtAuxiliaryMappingFilePath;
        private System.Windows.Forms.Button btnLoadAuxiliaryMapping;
        private HeNativeImportSectionCheckBox chkExternalAreas;
        private HeNativeImportSectionCheckBox chkIdbfOtterKoenigerParameter;
        private HeNativeImportSectionCheckBox chkIdbfRainRaster;
        private HeNativeImportSectionCheckBox chkIdbfLangzeit;
        private HeNativeImportSectionCheckBox chkIdbfLongitudinalDefintionSection;
        private SelectionModificationControl selectionModificationControl1;
        private HeNativeImportSectionCheckBox chkIdbfLongitudinalSectionConfiguration;
        private HeNativeImportSectionCheckBox chkIdbfMeasurementData;
        private System.Windows.Forms.Label lblLayer;
        private System.Windows.Forms.CheckBox chkAuxiliariesOnlySelectedFeatures;
        private System.Windows.Forms.CheckBox chkAreasOnlySelectedFeatures;
        private System.Windows.Forms.Label lblLayerArea;
        private System.Windows.Forms.CheckBox chkNetworkOnlySelectedFeatures;
        private System.Windows.Forms.Label label4;
        private HeNativeImportSectionCheckBox chkIdbfStormwaterTreatment;
        private HeNativeImportSectionCheckBox chkCatchments;
        private LayerSelectionControl cmbNetworkLayer;
        private LayerSelectionControl cmbAreaLayer;
        private LayerSelectionControl cmbAuxiliaryLayer;
        private System.Windows.Forms.CheckBox chkMergeGroups;
        private HeNativeImportSectionCheckBox chkStreetInlets;
        private HeNativeImportSectionCheckBox chkIdbfDesign;
        private HeNativeImportSectionCheckBox chkIdbfBauwerke;
        private HeNativeImportSectionCheckBox chkIdbfNotes;
        private HeNativeImportSectionCheckBox chkIdbfRiskClasses;

        /// <summary>
        /// Builds the form and the mediator, then restores the last native database path the user
        /// imported from.
        /// </summary>
        public HeImportWizardDialog(IFogProject project, IEnumerable<string> structureNames,
            IEnumerable<string> siteNames, IEnumerable<string> auxiliaryImportTableNames) : base(project, structureNames, siteNames) {
            // Has to run before the mediator is created, because the tooltip and error provider
            // handed to the mediator are created here.
            InitializeComponent();
            m_mediator = new HeImportWizardMediator(project) {
                ParentWindow = this,
                DialogTooltip = tltImportWizard,
                DialogErrorProvider = errorProvider
            };
            // The three name lists decide which structure, site and auxiliary table controls the
            // mediator can later place in the panels.
            m_mediator.InitializePageControls(structureNames, siteNames, auxiliaryImportTableNames);
            // A change of import mode can enable or disable the merge-groups check box, so that
            // state is recomputed on each change.
            m_mediator.SelectedModeChanged += this.MediatorOnSelectedModeChanged;
            
            // Set after InitializeComponent, which leaves DefaultExtension, FileTypeName and
            // FilePath of this control empty.
            m_idbfFileName.DefaultExtension = ".idbm";
            m_idbfFileName.FileTypeName = Resources.HE_MODEL;
            string idbfExportPath = this.m_project.ConfigurationManager.CurrentUser.RecentPaths.LastUsedPath(LAST_IDBF_EXPORT_PATH_TASK);
            // With no stored path, the file field stays empty.
            if(!string.IsNullOrEmpty(idbfExportPath)) {
                this.m_idbfFileName.FilePath = idbfExportPath;
            }
        }

        internal void ClearErrorProvider() {
            errorProvider.Clear();
        }

        internal void SetButtonOkEnable(bool enable) {
            btnOK.Enabled = enable;
        }

        internal HeImportWizardMediator GetMediator() {
            return m_mediator;
        }

        /// <summary>
        /// Takes effect only if called before the form loads, since OnLoad reads the value once.
        /// </summary>
        public void SetPreSelectedTabpageOnLoad(string tabPageName) {
            this.m_preSelectedTabpageOnLoad = tabPageName;
        }

        public FOG.Common.ApplicationContext AppContext => this.m_appContext;

        /// <summary>
        /// Must be assigned before RunImport runs; RunImport calls PreValidateImport and ImportData
        /// on it without a null check.
        /// </summary>
        public IFogProjectDataImporter Importer { get; set; }

        /// <summary>
        /// Creates the workspace factories, builds the mediator's panels, wires the map into the
        /// layer combos and optionally switches to a requested tab.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            m_networkImportWorkspaceFactory = new HeWorkspaceFactory(m_project);
            // The area and auxiliary tabs use HeWorkspaceFactory subclasses, while the network tab
            // uses the base factory.
            m_areaImportWorkspaceFactory = new HeAreaWorkspaceFactory(m_project);
            m_auxiliaryWorkspaceFactory = new HeAuxiliaryWorkspaceFactory(m_project);

            // OK stays disabled until a workspace with at least one external feature class opens,
            // or until the native database tab is chosen.
            btnOK.Enabled = false;
            
            // The handler is attached before Checked is set to true so that m_tryConvertValueTypes
            // takes that first value as well.
            chbConvertValues.CheckedChanged += (a, b) => { m_tryConvertValueTypes = chbConvertValues.Checked; };
            chbConvertValues.Checked = true;
            m_mediator.InitializeImportModeCombo(cmbImportMode);

            // "Manhole" is the element whose spatial reference serves as the project reference
            // here and in the CAD checks below.
            m_originalSpatialReference = m_project.Structure["Manhole"].ESRISpatialReference;
            m_mediator.CreateNetworkControls(m_pnlNetwork, m_originalSpatialReference);
            m_mediator.CreateAuxiliaryImportTableControls(m_pnlAuxiliaries);
            // The ConnectionPoint group starts disabled; AfterOpenNetworkWorkspace enables it only
            // for MDB workspaces whose layer combo has items.
            SetLayerEnabledState(m_pnlNetwork, "ConnectionPoint", false);

            m_mediator.CreateSiteControls(m_pnlArea, m_originalSpatialReference);

            this.CreateIdbfControls();
            
            // These two check boxes are enabled by the layer combo handlers when the chosen map
            // layer has selected features.
            chkNetworkOnlySelectedFeatures.Enabled = chkAreasOnlySelectedFeatures.Enabled = false;

            // InitializeLayerSelection sets each combo's Map to null, so the map of the current
            // application context is assigned here, once the form is loading.
            InitializeRepresentationPointsControls(cmbNetworkLayer);
            InitializeRepresentationPointsControls(cmbAreaLayer);
            InitializeRepresentationPointsControls(cmbAuxiliaryLayer);

            try {
                // When the current project changes, the dialog cancels itself; OnFormClosed
                // removes this handler again.
                m_project.Structure.Extension.ProjectRepository.OnCurrentProjectChanged += ProjectRepository_OnCurrentProjectChanged;
            } catch(Exception) {
            }

            if(!string.IsNullOrEmpty(this.m_preSelectedTabpageOnLoad)) {
                // Numbers the tabs in display order, for example tabs "A", "B", "C", "D" map to 0,
                // 1, 2, 3, so the requested Text can be turned into an index for SelectTab.
                int tabpageIndex = 0;
                Dictionary<string, int> tabDir = this.m_tcImport.TabPages.Cast<TabPage>().ToDictionary(tabPage => tabPage.Text, tabPage => tabpageIndex++);
                // A name that matches no tab's Text leaves the tab control on the tab set in
                // InitializeComponent.
                if(tabDir.ContainsKey(this.m_preSelectedTabpageOnLoad)) {
                    int index = -1;
                    tabDir.TryGetValue(this.m_preSelectedTabpageOnLoad, out index);
                    this.m_tcImport.SelectTab(index);
                }
            }
        }

        private void CreateIdbfControls() {
        }

        /// <summary>
        /// Pre-check for the area tab, based on the mediator's panel check; Import goes on only
        /// when this returns true.
        /// </summary>
        private bool AreaParametersCheck() {
            bool hasIncompatibleSpatialReferences;
            bool hasUnmappedFields;
            m_mediator.CheckPanelErrors(m_pnlArea, out hasIncompatibleSpatialReferences, out hasUnmappedFields);
            // For a CAD workspace, the second flag is replaced by whether the project's "Manhole"
            // spatial reference differs from the one chosen for the panel, with vertical
            // coordinate systems left out of the comparison.
            if(m_areaWorkspaceLayer.Workspace.WorkspaceType == ImportWorkspaceType.CAD) {
                hasUnmappedFields = !((ICompareCoordinateSystems)(m_project.Structure["Manhole"].ESRISpatialReference)).IsEqualNoVCS(m_mediator.GetPanelSpatialReference(m_pnlArea));
            }
            DialogResult message = ShowErrorMessages(hasIncompatibleSpatialReferences, hasUnmappedFields);
            // Returns true when the second flag is false, or when the user answered Yes; a message
            // shown with only an OK button never returns Yes.
            return !(hasUnmappedFields) || message == DialogResult.Yes;
        }

        /// <summary>
        /// Pre-check for the network tab: the mediator's panel check feeds the warning, and the
        /// result follows the same rule as the area check.
        /// </summary>
        private bool NetworkParametersCheck() {
            bool hasIncompatibleSpatialReferences;
            bool hasUnmappedFields;
            m_mediator.CheckPanelErrors(m_pnlNetwork, out hasIncompatibleSpatialReferences, out hasUnmappedFields);
            DialogResult message = ShowErrorMessages(hasIncompatibleSpatialReferences, hasUnmappedFields);
            return !(hasUnmappedFields) || message == DialogResult.Yes;
        }

        /// <summary>
        /// Pre-check for the auxiliary tab; it can show a warning but returns true in every case,
        /// so the import goes ahead.
        /// </summary>
        private bool AuxiliaryParametersCheck() {
            bool hasIncompatibleSpatialReferences;
            bool hasUnmappedFields;
            m_mediator.CheckPanelErrors(m_pnlAuxiliaries, out hasIncompatibleSpatialReferences, out hasUnmappedFields);
            ShowErrorMessages(hasIncompatibleSpatialReferences, false);
            return true;
        }

        /// <summary>
        /// Builds one warning from the two flags and shows it only if at least one is set; with
        /// neither set it shows nothing and returns DialogResult.None.
        /// </summary>
        internal DialogResult ShowErrorMessages(bool hasUnmappedFields, bool hasIncompatibleSpatialReferences) {
            string errorMessage = string.Empty;
            if(hasUnmappedFields) {
                errorMessage += Resources.DATASETS_WITH_NO_ID_WILL_BE_IGNORED;
            }
            if(hasIncompatibleSpatialReferences) {
                // With both flags set, the text is the ignored-datasets message, two line breaks,
                // then the coordinate-system message; with only the second flag set, no line
                // breaks come first.
                errorMessage += string.Format("{0}{0}", hasUnmappedFields ? Environment.NewLine : string.Empty) + Resources.INCOMPATIBLE_CS_ON_IMPORT;
            }
            MessageBoxButtons btns = MessageBoxButtons.OK;
            // Only the second flag turns the message into a Yes/No question; the first alone gets
            // an OK button.
            if(hasIncompatibleSpatialReferences) {
                btns = MessageBoxButtons.YesNo;
            }
            if(hasUnmappedFields || hasIncompatibleSpatialReferences) {
                return m_appContext.ShowMessage(errorMessage, CommonResources.WARNING_CAPTION, btns, MessageBoxIcon.Warning);
            }
            return DialogResult.None;
        }

        /// <summary>
        /// Drops the workspace layers and the repository handler after the base close handling.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e) {
            base.OnFormClosed(e);
            ReleaseWorkspace();
            try {
                // Unsubscribes before m_project is set to null, because the repository is reached
                // through m_project.
                m_project.Structure.Extension.ProjectRepository.OnCurrentProjectChanged -= ProjectRepository_OnCurrentProjectChanged;
            } catch(Exception) {
            }
            m_appContext = null;
            m_project = null;
        }

        /// <summary>
        /// Also used by ProjectRepository_OnCurrentProjectChanged through PerformClick.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Runs the import for the selected tab and turns each kind of failure into a message; the
        /// dialog stays open in every case.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            try {
                Import();
            }
            catch (FogDatasetDuplicatesValidationException exc) {
                // Import aborted
                IList<string> list = new List<string>();
                // DuplicateNames maps a table name to the duplicate names found in it; each pair
                // becomes one line, for example two duplicates in one table give two lines.
                foreach (KeyValuePair<string, IList<string>> duplicate in exc.DuplicateNames) {
                    foreach (string name in duplicate.Value) {
                        list.Add(string.Format(Resources.DUPLICATE_NAME_FOUND_IN_TABLE, name, duplicate.Key));
                    }
                }
                DetailedWarningForm form = new DetailedWarningForm() { Errors = list, Text = exc.Message };
                // Shown non-modally with this form as owner, so the user can keep the list open
                // while correcting data.
                form.Show(this);
            }
            catch (FogExportImportException exc) {
                // Only the outer message is shown to the user; the inner exception, when present,
                // goes to the log.
                CommonUtils.ShowErrorMessage(this, exc.Message);
                if (exc.InnerException != null) {
                    Evdania.Logger.Logger.Log.Error(exc.InnerException.ToString());
                }
            }
            catch (FogValidationException exc) {
                CommonUtils.ShowErrorMessage(this, exc.Message);
            }
            catch(Exception exc) {
                // Unknown failures are traced with message and inner exception before the generic
                // error dialog is shown.
                Trace.WriteLine(exc.Message + "\n" + exc.InnerException);
                CommonUtils.ShowUnknownErrorMessage(this, exc);
            }
        }

        private void btnHelp_Click(object sender, EventArgs e) {
            ShowHelp();
        }

        /// <summary>
        /// Cancels through the Cancel button so the same close path, including OnFormClosed, is
        /// taken.
        /// </summary>
        private void ProjectRepository_OnCurrentProjectChanged() {
            btnCancel.PerformClick();
        }

        /// <summary>
        /// Each tab switch recomputes which shared settings and whether OK are enabled.
        /// </summary>
        private void OnSelectedTabIndexChanged(object sender, EventArgs e) {
            SetTabPageOptions();
        }

        /// <summary>
        /// Leaving the path box tries to open what was typed; OpenWorkspace skips the reopen if the
        /// text matches the last opened directory.
        /// </summary>
        private void txtNetworkWorkspacePath_Leave(object sender, EventArgs e) {
            OpenNetworkWorkspace();
        }

        /// <summary>
        /// Picking a map feature layer opens the network workspace from that layer and locks the
        /// path box and browse button; picking anything else unlocks them.
        /// </summary>
        private void cmbNetworkLayer_SelectedIndexChanged(object sender, EventArgs e) {
            bool selectedFeatureClassIsFeatureLayer = cmbNetworkLayer.SelectedLayer is IFeatureLayer;

            if(selectedFeatureClassIsFeatureLayer) {
                OpenNetworkWorkspace();
            }
            
            txtNetworkWorkspacePath.Enabled = m_btnShowNetworkOpenDialog.Enabled = !selectedFeatureClassIsFeatureLayer;

            // The "only selected" box is both enabled and checked only when the chosen layer has
            // at least one selected feature; with zero selected features it is unchecked and
            // disabled.
            chkNetworkOnlySelectedFeatures.
                Checked = chkNetworkOnlySelectedFeatures.Enabled = 
                selectedFeatureClassIsFeatureLayer &&
                (((IFeatureLayer)this.cmbNetworkLayer.SelectedLayer).GetSelectedFeatureCount() > 0);
        }

        /// <summary>
        /// Opens from the chosen layer or the typed path, then updates OK and the ConnectionPoint
        /// group from the result.
        /// </summary>
        private void OpenNetworkWorkspace() {
            OpenWorkspace(m_networkImportWorkspaceFactory, ref m_networkWorkspaceLayer, cmbNetworkLayer,
                txtNetworkWorkspacePath, m_pnlNetwork, pnlNetworkMapping);
            AfterOpenNetworkWorkspace();
        }

        private void m_btnShowNetworkOpenDialog_Click(object sender, EventArgs e) {
            // Unlike the typed-path route, this always opens what the catalog dialog returns,
            // whatever the path box holds.
            OpenWorkspaceFromDialog(
            m_networkImportWorkspaceFactory,
            ref m_networkWorkspaceLayer,
            txtNetworkWorkspacePath,
            m_pnlNetwork,
            pnlNetworkMapping);
            // Only the catalog dialog route hands the new layer to the mediator as
            // NetworkWorkspaceSubset.
            m_mediator.NetworkWorkspaceSubset = m_networkWorkspaceLayer;
            AfterOpenNetworkWorkspace();
        }

        /// <summary>
        /// Same rule as the network layer combo, applied to the area tab's controls.
        /// </summary>
        private void cmbAreaLayer_SelectedIndexChanged(object sender, EventArgs e) {
            bool selectedFeatureClassIsFeatureLayer = cmbAreaLayer.SelectedLayer is IFeatureLayer;

            if(selectedFeatureClassIsFeatureLayer) {
                OpenAreaWorkspace();
            }

            m_txtAreaWorkspacePath.Enabled = m_btnShowAreaOpenDialog.Enabled = !selectedFeatureClassIsFeatureLayer;

            chkAreasOnlySelectedFeatures.Checked = chkAreasOnlySelectedFeatures.Enabled =
                selectedFeatureClassIsFeatureLayer &&
                (((IFeatureLayer)this.cmbAreaLayer.SelectedLayer).GetSelectedFeatureCount() > 0);
        }

        private void m_txtAreaWorkspacePath_Leave(object sender, EventArgs e) {
            OpenAreaWorkspace();
        }

        /// <summary>
        /// Opens the area workspace, then AfterOpenAreaWorkspace sets the CAD-specific controls.
        /// </summary>
        private void OpenAreaWorkspace() {
            OpenWorkspace(m_areaImportWorkspaceFactory, ref m_areaWorkspaceLayer, cmbAreaLayer,
                m_txtAreaWorkspacePath, m_pnlArea, pnlAreaMapping);
            AfterOpenAreaWorkspace();
        }

        private void m_btnShowAreaOpenDialog_Click(object sender, EventArgs e) {
            OpenWorkspaceFromDialog(
            m_areaImportWorkspaceFactory,
            ref m_areaWorkspaceLayer,
            m_txtAreaWorkspacePath,
            m_pnlArea,
            pnlAreaMapping);
            AfterOpenAreaWorkspace();
        }

        /// <summary>
        /// Lets the user pick the source spatial reference for CAD area data, starting from the
        /// panel's current one; a null result leaves everything unchanged.
        /// </summary>
        private void m_btnGetSpatialReference_Click(object sender, EventArgs e) {
            try {
                var spatialReference = GeometryUtils.SelectSpatialReference(m_mediator.GetPanelSpatialReference(m_pnlArea), false, false, false, true, Handle.ToInt32());
                if(spatialReference != null) {
                    m_mediator.SetPanelSpatialReference(m_pnlArea, spatialReference);
                    m_txtOriginalSpatialReference.Text = spatialReference.Name;
                    // Marks the chosen reference as incompatible with the "Manhole" reference next
                    // to the panel's target fields, or clears those marks when compatible.
                    SetWrongSpatialReferenceWarning(!(SpatialReferenceUtils.AreSpatialReferencesCompatible(spatialReference, m_project.Structure["Manhole"].ESRISpatialReference)));
                }
            }
            catch {
            }
        }

        private void m_btnShowAuxiliaryOpenDialog_Click(object sender, EventArgs e) {
            OpenWorkspaceFromDialog(
            m_auxiliaryWorkspaceFactory,
            ref m_auxiliaryWorkspaceLayer,
            m_txtAuxiliaryWorkspacePath,
            m_pnlAuxiliaries,
            pnlAuxiliaryMapping);
            AfterOpenAuxiliaryWorkspace();
        }

        private void m_txtAuxiliaryWorkspacePath_Leave(object sender, EventArgs e) {
            OpenAuxiliaryWorkspace();
        }

        /// <summary>
        /// Same rule as the network layer combo, applied to the auxiliary tab's controls.
        /// </summary>
        private void cmbAuxiliaryLayer_SelectedIndexChanged(object sender, EventArgs e) {
            bool selectedFeatureClassIsFeatureLayer = cmbAuxiliaryLayer.SelectedLayer is IFeatureLayer;

            if(selectedFeatureClassIsFeatureLayer) {
                OpenAuxiliaryWorkspace();
            }

            m_txtAuxiliaryWorkspacePath.Enabled = m_btnShowAuxiliaryOpenDialog.Enabled = !selectedFeatureClassIsFeatureLayer;

            chkAuxiliariesOnlySelectedFeatures.Checked = chkAuxiliariesOnlySelectedFeatures.Enabled =
                selectedFeatureClassIsFeatureLayer &&
                (((IFeatureLayer)this.cmbAuxiliaryLayer.SelectedLayer).GetSelectedFeatureCount() > 0);
        }

        private void OpenAuxiliaryWorkspace() {
            OpenWorkspace(m_auxiliaryWorkspaceFactory, ref m_auxiliaryWorkspaceLayer, cmbAuxiliaryLayer,
                m_txtAuxiliaryWorkspacePath, m_pnlAuxiliaries, pnlAuxiliaryMapping);
            AfterOpenAuxiliaryWorkspace();
        }

        /// <summary>
        /// Runs the pre-check of the selected tab and imports only if it passes; the native
        /// database tab has no pre-check.
        /// </summary>
        private void Import() {
            bool errorOccured = false;
            if(ReferenceEquals(m_tcImport.SelectedTab, m_tbpNewtorkAndStructures)) {
                errorOccured = !NetworkParametersCheck();
            } else if(ReferenceEquals(m_tcImport.SelectedTab, m_tbpArea)) {
                errorOccured = !AreaParametersCheck();
            } else if(ReferenceEquals(m_tcImport.SelectedTab, m_tbpIdbf)) {
                errorOccured = false;
            } else if(ReferenceEquals(m_tcImport.SelectedTab, m_tbpAuxiliaries)) {
                errorOccured = !AuxiliaryParametersCheck();
            }
            if(!errorOccured) {
                ImportData();
            }
        }

        /// <summary>
        /// Recomputes OK and the ConnectionPoint group after any attempt to open a network
        /// workspace, including a failed one that left the layer null.
        /// </summary>
        private void AfterOpenNetworkWorkspace() {
            if(m_networkWorkspaceLayer != null) {
                // The ConnectionPoint layer group is enabled only for MDB workspaces, and
                // SetLayerEnabledState also requires its combo to have items.
                SetLayerEnabledState(m_pnlNetwork, "ConnectionPoint", m_networkWorkspaceLayer.Workspace.WorkspaceType == ImportWorkspaceType.MDB);
                // A workspace that opened but holds no external feature classes still leaves OK
                // disabled.
                btnOK.Enabled = m_networkWorkspaceLayer.ExternalFeatureClasses.Count > 0;
            } else {
                btnOK.Enabled = false;
                SetLayerEnabledState(m_pnlNetwork, "ConnectionPoint", false);
            }
        }

        private void AfterOpenAreaWorkspace() {
            if(m_areaWorkspaceLayer != null) {
                btnOK.Enabled = m_areaWorkspaceLayer.ExternalFeatureClasses.Count > 0;
                // Only a CAD workspace lets the user choose the source spatial reference by hand.
                m_txtOriginalSpatialReference.Enabled = m_btnGetSpatialReference.Enabled = (m_areaWorkspaceLayer.Workspace.WorkspaceType == ImportWorkspaceType.CAD);
                m_txtOriginalSpatialReference.Text = m_mediator.GetPanelSpatialReference(m_pnlArea).Name;
                // For CAD data the import mode combo is locked.
                cmbImportMode.Enabled = !(m_areaWorkspaceLayer.Workspace.WorkspaceType == ImportWorkspaceType.CAD);
            } else {
                cmbImportMode.Enabled = true;
                btnOK.Enabled = m_txtOriginalSpatialReference.Enabled = m_btnGetSpatialReference.Enabled = false;
            }
        }

        private void AfterOpenAuxiliaryWorkspace() {
            if(m_auxiliaryWorkspaceLayer != null) {
                btnOK.Enabled = m_auxiliaryWorkspaceLayer.ExternalFeatureClasses.Count > 0;
            } else {
                btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// Tab indexes follow the order the tabs are added in InitializeComponent: 0 network, 1
        /// area, 2 native database, and 3 auxiliaries through the default branch.
        /// </summary>
        private void SetTabPageOptions() {
            chbConvertValues.Enabled = true;
            m_chkShowAllWarnings.Enabled = true;
            txbPrefix.Enabled = true;
            chbAddPrefixToExistingOnly.Enabled = true;
            switch(m_tcImport.SelectedIndex) {
                case 0:
                    btnOK.Enabled = ((m_networkWorkspaceLayer != null) && (m_networkWorkspaceLayer.ExternalFeatureClasses.Count > 0));
                    cmbImportMode.Enabled = true;
                    pnlMainImportSettings.Enabled = true;
                    break;
                case 1:
                    btnOK.Enabled = ((m_areaWorkspaceLayer != null) && (m_areaWorkspaceLayer.ExternalFeatureClasses.Count > 0));
                    // The import mode is locked only while a CAD area workspace is open.
                    cmbImportMode.Enabled = ((m_areaWorkspaceLayer == null) || (m_areaWorkspaceLayer.Workspace.WorkspaceType != ImportWorkspaceType.CAD));
                    pnlMainImportSettings.Enabled = true;
                    break;
                case 2:
                    // The native database tab needs no opened workspace, so OK is enabled right
                    // away; its prefix settings panel is disabled.
                    btnOK.Enabled = true;
                    cmbImportMode.Enabled = true;
                    pnlMainImportSettings.Enabled = false;
                    break;
                default:
                    // On the auxiliary tab, the import mode is reset to the combo's first entry
                    // and the prefix and conversion settings are disabled.
                    cmbImportMode.SelectedIndex = 0;
                    pnlMainImportSettings.Enabled = false;
                    chbConvertValues.Enabled = false;
                    m_chkShowAllWarnings.Enabled = false;
                    cmbImportMode.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// For each sub-panel of the area panel, finds the first combo box with a selection and
        /// sets or clears the coordinate-system error on the control before it in tab order.
        /// </summary>
        private void SetWrongSpatialReferenceWarning(bool show) {
            foreach(Control pnl in m_pnlArea.Controls) {
                foreach(Control ctrl in pnl.Controls) {
                    if(ctrl is ComboBox && ((ComboBox)ctrl).SelectedItem != null) {
                        Control txtTarget = pnl.GetNextControl(ctrl, false);
                        errorProvider.SetError(txtTarget, show ? CommonResources.NOT_COMPATIBLE_COORDINATE_SYSTEM : string.Empty);
                        // Only one control per sub-panel is marked.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the spatial reference of the "Polygon" dataset of a CAD workspace layer, or null
        /// for any other workspace type, a missing entry or data that is not a feature class.
        /// </summary>
        private ISpatialReference GetCadSpatialReference(HeImportWorkspaceLayer workspaceLayer) {
            if(workspaceLayer != null && workspaceLayer.Workspace.WorkspaceType == ImportWorkspaceType.CAD) {
                FOG.Project.DataTransfer.ImportedDataset polyLineDataset;
                workspaceLayer.ExternalFeatureClasses.TryGetValue("Polygon", out polyLineDataset);
                if(polyLineDataset != null && polyLineDataset.Data is IFeatureClass) {
                    return (((IFeatureClass)(polyLineDataset.Data)).GetSpatialReference());
                }
            }
            return null;
        }

        /// <summary>
        /// Opens a workspace from a modal catalog dialog; the ref parameter is one of the layer
        /// fields, so the field itself is replaced.
        /// </summary>
        private void OpenWorkspaceFromDialog(
            HeWorkspaceFactory importWorkspaceFactory,
            ref HeImportWorkspaceLayer workspaceLayer,
            Control textBox,
            Panel owner,
            Panel mappingPanel) {
            IGxDialog gxDialog = importWorkspaceFactory.GetOpenDialog();
            try {
                IEnumGxObject gxObjects;
                // If the user cancels, the panel, layer and path box are left as they were.
                if(gxDialog.DoModalOpen(this.Handle.ToInt32(), out gxObjects)) {
                    // The panel's mapping controls are reset before the new layer is bound, so no
                    // mapping from the previous workspace is carried over.
                    m_mediator.ResetControls(owner);

                    workspaceLayer = (HeImportWorkspaceLayer)importWorkspaceFactory.OpenWorkspaceLayer(gxObjects);
                    SetCADSpatialReference(owner, workspaceLayer);
                    ShowWorkspace(workspaceLayer, owner, textBox);
                    if(mappingPanel != null) {
                        mappingPanel.Enabled = workspaceLayer != null;
                    }
                }
            } catch(Exception exc) {
                // On failure the layer field is set to null, the error text appears next to the
                // path box, and mapping save/load is disabled.
                workspaceLayer = null;
                errorProvider.SetIconAlignment(textBox, ErrorIconAlignment.MiddleRight);
                errorProvider.SetError(textBox, exc.Message);
                if(mappingPanel != null) mappingPanel.Enabled = false;
            } finally {
                // The COM dialog is released whether opening succeeded, was cancelled or threw.
                CommonUtils.ReleaseComObject(gxDialog);
            }
        }

        /// <summary>
        /// Opens a workspace from the chosen feature layer or from the typed path; the ref
        /// parameter is one of the layer fields, so the field itself is replaced.
        /// </summary>
        private void OpenWorkspace(
            HeWorkspaceFactory workspaceFactory,
            ref HeImportWorkspaceLayer workspaceLayer,
            LayerSelectionControl layerCombo,
            Control textBox,
            Panel owner,
            Panel mappingPanel) {
            var selectedFeatureClass = layerCombo.SelectedLayer as IFeatureLayer;

            textBox.Text = textBox.Text.Trim();
            // Tag holds the directory last shown by ShowWorkspace; with no layer chosen and
            // trimmed text equal to Tag, ignoring case, nothing is reopened, for example Tag
            // "Data" and text " data " after trimming.
            if((selectedFeatureClass != null) || (!string.Equals(textBox.Text, (string)textBox.Tag, StringComparison.CurrentCultureIgnoreCase))) {
                try {
                    m_mediator.ResetControls(owner);

                    if(selectedFeatureClass != null) {
                        // A chosen map feature layer takes priority over anything typed in the
                        // path box.
                        workspaceLayer = (HeImportWorkspaceLayer)workspaceFactory.OpenWorkspaceLayer(selectedFeatureClass);
                    } else {
                        workspaceLayer = (HeImportWorkspaceLayer)workspaceFactory.OpenWorkspaceLayer(textBox.Text);
                    }
                    SetCADSpatialReference(owner, workspaceLayer);
                    ShowWorkspace(workspaceLayer, owner, textBox);
                    if(mappingPanel != null) {
                        mappingPanel.Enabled = workspaceLayer != null;
                    }
                } catch(Exception exc) {
                    workspaceLayer = null;
                    // Clearing Tag makes the next Leave retry the same path, even if its text is
                    // unchanged.
                    textBox.Tag = null;
                    errorProvider.SetIconAlignment(textBox, ErrorIconAlignment.MiddleRight);
                    errorProvider.SetError(textBox, exc.Message);
                    if(mappingPanel != null) {
                        mappingPanel.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Gives the panel the CAD spatial reference found in the area workspace layer field, or
        /// the "Manhole" reference when none is found or it is an unknown coordinate system.
        /// </summary>
        private void SetCADSpatialReference(Panel owner, HeImportWorkspaceLayer workspaceLayer) {
            // When the area tab opens through the ref parameter, m_areaWorkspaceLayer already
            // holds the newly opened layer at this point.
            var cadSpatialReference = GetCadSpatialReference(m_areaWorkspaceLayer);
            if(cadSpatialReference == null || cadSpatialReference is IUnknownCoordinateSystem) {
                cadSpatialReference = m_project.Structure["Manhole"].ESRISpatialReference;
            }
            m_mediator.SetPanelSpatialReference(owner, cadSpatialReference);
        }

        /// <summary>
        /// Binds the layer to the panel's mapping controls and writes its directory into both Text
        /// and Tag of the path control; a null layer clears both.
        /// </summary>
        private void ShowWorkspace(HeImportWorkspaceLayer workspaceLayer, Panel panel, Control pathControl) {
            if(workspaceLayer != null) {
                // An empty workspace is flagged next to the path, but it is still bound and its
                // directory still shown.
                if(workspaceLayer.ExternalFeatureClasses.Count == 0) {
                    errorProvider.SetIconAlignment(pathControl, ErrorIconAlignment.MiddleRight);
                    errorProvider.SetError(pathControl, CommonResources.DIRECTORY_IS_NOT_WORKSPACE_OR_EMPTY);
                }
                m_mediator.ChangeAssociatedDataset(panel, workspaceLayer, true);
                // Setting Tag together with Text is what lets OpenWorkspace skip reopening an
                // unchanged path.
                pathControl.Tag = pathControl.Text = workspaceLayer.Workspace.WorkspaceDirectory;
            } else {
                pathControl.Tag = pathControl.Text = String.Empty;
            }
        }

        /// <summary>
        /// Called from OnFormClosed to drop the opened workspace layers and disable the mapping
        /// panels.
        /// </summary>
        private void ReleaseWorkspace() {
            m_networkWorkspaceLayer = null;
            m_areaWorkspaceLayer = null;
            m_areaWorkspaceLayer = null;

            pnlNetworkMapping.Enabled = false;
            pnlAreaMapping.Enabled = false;
            // Also clears the state held by ImportedWorkspaceFactory.
            ImportedWorkspaceFactory.Clear();
        }

        /// <summary>
        /// Imports the open network workspace with the panel's mappings, then resets the tab so
        /// another workspace has to be opened before OK is enabled again.
        /// </summary>
        private void ImportNetwork() {
            if((m_networkWorkspaceLayer != null) && (m_networkWorkspaceLayer.ExternalFeatureClasses.Count > 0)) {
                int maxAvailableSteps = 0;
                // maxAvailableSteps is filled by the mediator through ref and passed on as
                // MaxStepsToImport.
                Dictionary<string, IFogProjectTableImportInfo> associations = m_mediator.GetAssociationsForFeatureClasses(
                    m_pnlNetwork, m_networkWorkspaceLayer, ref maxAvailableSteps);

                // Restricts every association to the selected features of the chosen map layer
                // when the "only selected" box is enabled and checked.
                this.AppendFilterToAssociations(associations, cmbNetworkLayer, chkNetworkOnlySelectedFeatures);

                if(chkNetworkOnlySelectedFeatures.Enabled && chkNetworkOnlySelectedFeatures.Checked) {
                    var selectedFeatureLayer = (IFeatureLayer)cmbNetworkLayer.SelectedLayer;
                    var queryFilter = this.CreateQueryFilterFromSelection(selectedFeatureLayer);
                    foreach(var association in associations.Values) {
                        association.CorrespondigTableFilter = queryFilter;
                    }
                }

                IHe7ProjectDataImportParameters importParameters = new He7DataImportParameters() {
                    TransferMode = m_mediator.SelectedMode,
                    Associations = associations,
                    MaxStepsToImport = maxAvailableSteps,
                    TryToConvertValues = m_tryConvertValueTypes,
                    MapSpatialReference = this.m_appContext.FocusMap.SpatialReference,
                    ImportWorkspace = m_networkWorkspaceLayer.Workspace,
                    AdditionalOptions = new ImportOptions {
                        ConvertValues = m_tryConvertValueTypes
                    }
                };

                // With no associations, nothing is imported and the tab keeps its open workspace
                // and mappings.
                if(associations.Count == 0) {
                    return;
                }

                RunImport(importParameters);

                // The tab is reset after RunImport returns, including when the user declined at
                // the pre-validation warning.
                m_networkWorkspaceLayer = null;

                pnlNetworkMapping.Enabled = false;
                txtNetworkWorkspacePath.Tag = txtNetworkWorkspacePath.Text = string.Empty;

                m_mediator.ResetControls(m_pnlNetwork);
                btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// Imports the open area workspace; for CAD data it also passes the source spatial
        /// reference and the CAD file path.
        /// </summary>
        private void ImportAreas() {
            if((m_areaWorkspaceLayer != null) && (m_areaWorkspaceLayer.ExternalFeatureClasses.Count > 0)) {
                int maxAvailableSteps = 0;
                Dictionary<string, IFogProjectTableImportInfo> associations = m_mediator.GetAssociationsForFeatureClasses(
                m_pnlArea, m_areaWorkspaceLayer, ref maxAvailableSteps);

                // Unlike the network and auxiliary imports, the empty check here comes before the
                // selection filter is applied.
                if(associations.Count == 0) {
                    return;
                }

                this.AppendFilterToAssociations(associations, cmbAreaLayer, chkAreasOnlySelectedFeatures);

                IHe7ProjectDataImportParameters importParameters = new He7DataImportParameters() {
                    TransferMode = m_mediator.SelectedMode,
                    Associations = associations,
                    MaxStepsToImport = maxAvailableSteps,
                    TryToConvertValues = m_tryConvertValueTypes,
                    MapSpatialReference = this.m_appContext.FocusMap.SpatialReference,
                    ImportWorkspace = m_areaWorkspaceLayer.Workspace,
                    AdditionalOptions = new ImportOptions {
                        ConvertValues = m_tryConvertValueTypes
                    },
                };
                if(m_areaWorkspaceLayer.Workspace.WorkspaceType == ImportWorkspaceType.CAD) {
                    importParameters.AdditionalOptions.OriginalSpatialReference = m_mediator.GetPanelSpatialReference(m_pnlArea);
                    // The CAD path is the workspace directory joined with the first feature
                    // dataset name of the layer.
                    importParameters.AdditionalOptions.CADPath = Path.Combine(m_areaWorkspaceLayer.Workspace.WorkspaceDirectory, m_areaWorkspaceLayer.FeatureDatasetsNames.First());
                }
                RunImport(importParameters);
                m_areaWorkspaceLayer = null;
                m_txtAreaWorkspacePath.Tag = m_txtAreaWorkspacePath.Text = String.Empty;
                m_mediator.ResetControls(m_pnlArea);
                btnOK.Enabled = false;
                pnlAreaMapping.Enabled = false;
            }
        }

        /// <summary>
        /// Imports the open auxiliary workspace, then resets its path, mappings and OK in the same
        /// way as the network tab.
        /// </summary>
        private void ImportAuxiliaries() {
            if((m_auxiliaryWorkspaceLayer != null) && (m_auxiliaryWorkspaceLayer.ExternalFeatureClasses.Count > 0)) {
                int maxAvailableSteps = 0;
                Dictionary<string, IFogProjectTableImportInfo> associations = m_mediator.GetAssociationsForFeatureClasses(
                m_pnlAuxiliaries, m_auxiliaryWorkspaceLayer, ref maxAvailableSteps);

                this.AppendFilterToAssociations(associations, cmbAuxiliaryLayer, chkAuxiliariesOnlySelectedFeatures);

                IHe7ProjectDataImportParameters importParameters = new He7DataImportParameters() {
                    TransferMode = m_mediator.SelectedMode,
                    Associations = associations,
                    MaxStepsToImport = maxAvailableSteps,
                    TryToConvertValues = m_tryConvertValueTypes,
                    MapSpatialReference = this.m_appContext.FocusMap.SpatialReference,
                    ImportWorkspace = m_auxiliaryWorkspaceLayer.Workspace,
                    AdditionalOptions = new ImportOptions {
                        ConvertValues = m_tryConvertValueTypes
                    }
                };

                if(associations.Count == 0) {
                    return;
                }

                RunImport(importParameters);

                m_auxiliaryWorkspaceLayer = null;
                m_txtAuxiliaryWorkspacePath.Tag = m_txtAuxiliaryWorkspacePath.Text = string.Empty;
                m_mediator.ResetControls(m_pnlAuxiliaries);
                btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// Adds the prefix settings, pre-validates, asks the user about pre-validation warnings,
        /// runs the import and then refreshes the map and table of contents.
        /// </summary>
        internal void RunImport(IHe7ProjectDataImportParameters importParameters) {
            importParameters.AdditionalOptions.Prefix = txbPrefix.Text;
            importParameters.AdditionalOptions.AddPrefixForExistingOnly = chbAddPrefixToExistingOnly.Checked;
            IFogDatabasePreImportValidationResult validationResult;
            IList<string> warnings;
            // Each phase gets its own progress dialog owned by this window; the using block closes
            // it before any warning form appears.
            using(IFogProgressBar preImportProgressBar = new FOG.Common.ProgressBars.ArcMapProgressDialogProgressBar(this.Handle.ToInt32())) {
                validationResult = this.Importer.PreValidateImport(importParameters, preImportProgressBar);
            }
            // A failed pre-validation does not stop the import by itself; the user sees the
            // messages and only Yes continues.
            if(!validationResult.IsSuccessful) {
                using(DetailedWarningForm warningForm = new DetailedWarningForm() { Buttons = MessageBoxButtons.YesNo }) {
                    warningForm.Message = CommonResources.SOME_WARNINGS_ARE_ACTUAL_BEFORE_IMPORT;
                    warningForm.Warnings = validationResult.GetAllMessages().Select(m => m + Environment.NewLine).ToList();
                    if(warningForm.ShowDialog(this) != DialogResult.Yes) {
                        return;
                    }
                }
            }
            using(IFogProgressBar progressBar = new FOG.Common.ProgressBars.ArcMapProgressDialogProgressBar(this.Handle.ToInt32())) {
                this.Importer.ImportData(importParameters, progressBar);
                // A null warnings list from the importer is treated as empty.
                warnings = this.Importer.Warnings ?? new List<string>();
            }
            // Imported-data warnings are shown only when "show all warnings" is checked.
            if(m_chkShowAllWarnings.Checked && warnings.Count > 0) {
                // force process to finish after progress bar is closed, otherwise warnings list does not display on top of progress bar
                Application.DoEvents();
                using(DetailedWarningForm warningForm = new DetailedWarningForm() { Warnings = warnings, MaxMessageLinesCount = MAX_MESSAGE_LINES_COUNT }) {
                    // For example, 350 warnings show the first 200 lines with a header built from
                    // 350 and 200.
                    if(warnings.Count > MAX_MESSAGE_LINES_COUNT) {
                        warningForm.Message = String.Format(Resources.WARNING_LIST_TRUNKATED, warnings.Count, MAX_MESSAGE_LINES_COUNT);
                    }
                    warningForm.ShowDialog(this);
                }
            }
            // Refreshes the map and then updates the document's contents view so that imported
            // data shows up.
            m_appContext.DefaultMapContext.Refresh();
            ((IMxDocument)m_appContext.Document).UpdateContents();
        }

        /// <summary>
        /// Finds the panel's direct child with the given name, reads its second child as the layer
        /// combo, and enables the group only when enabled is true and that combo holds at least one
        /// item.
        /// </summary>
        private void SetLayerEnabledState(Control panel, string layerName, bool enabled) {
            Control layerGroupBox = panel.Controls.Find(layerName, false).FirstOrDefault();
            // An unknown layer name does nothing.
            if(layerGroupBox != null) {
                ComboBox layersSelection = layerGroupBox.Controls[1] as ComboBox;
                layerGroupBox.Enabled = enabled && (layersSelection != null && layersSelection.Items.Count > 0);
            }
        }

        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sends the import to the route of the selected tab.
        /// </summary>
        private void ImportData() {
            if(ReferenceEquals(m_tcImport.SelectedTab, m_tbpNewtorkAndStructures)) {
                ImportNetwork();
            } else if(ReferenceEquals(m_tcImport.SelectedTab, m_tbpArea)) {
                ImportAreas();
            } else if(ReferenceEquals(m_tcImport.SelectedTab, m_tbpIdbf)) {
                ImportFromIdbf();
            } else if(ReferenceEquals(m_tcImport.SelectedTab, m_tbpAuxiliaries)) {
                ImportAuxiliaries();
            }
        }

        /// <summary>
        /// Imports the checked sections of the native database through the project, shows its
        /// messages, and remembers the database path.
        /// </summary>
        private void ImportFromIdbf() {
            var databasePath = this.m_idbfFileName.FilePath;
            ImportDataTransferMode mode = m_mediator.SelectedMode;
            // Only HeNativeImportSectionCheckBox controls count, so the plain chkMergeGroups box
            // in the same panel is left out.
            var idbfParts = (from checkBox in this.m_pnlIdbf.Controls.OfType<HeNativeImportSectionCheckBox>()
                where checkBox.Checked
                select checkBox.Section).ToList();
            // The merge-groups setting is passed only in Replace or UpdateExisting mode; any other
            // mode passes false.
            var clearGroups = (mode == ImportDataTransferMode.Replace || mode == ImportDataTransferMode.UpdateExisting) ? this.chkMergeGroups.Checked : false;

            var messages = ((FogHystemExtran7Project)this.m_project).ImportNativeDatabase(databasePath, mode, clearGroups, idbfParts);
            He7Simulation.ShowWarningMessages(messages, Resources.TOO_MANY_IMPORT_WARNINGS_TEMPLATE, m_project.OwnerHWnd);

            // The path is stored after the import call returns, so a failing import does not
            // replace the remembered path.
            m_project.ConfigurationManager.CurrentUser.RecentPaths.SetLastPath(LAST_IDBF_EXPORT_PATH_TASK, databasePath);
            m_project.ConfigurationManager.CurrentUser.SaveSettings();

        }

        private void btnSaveNetworkMapping_Click(object sender, EventArgs e) {
            SaveMapping(m_pnlNetwork, txtNetworkMappingFilePath, MappingTarget.Network, m_networkWorkspaceLayer);
        }

        private void btnLoadNetworkMapping_Click(object sender, EventArgs e) {
            LoadMapping(m_pnlNetwork, txtNetworkMappingFilePath, MappingTarget.Network, m_networkWorkspaceLayer);
        }

        private void btnSaveAreaMapping_Click(object sender, EventArgs e) {
            SaveMapping(m_pnlArea, txtAreaMappingFilePath, MappingTarget.Area, m_areaWorkspaceLayer);
        }

        private void btnLoadAreaMapping_Click(object sender, EventArgs e) {
            LoadMapping(m_pnlArea, txtAreaMappingFilePath, MappingTarget.Area, m_areaWorkspaceLayer);
        }

        private void btnSaveAuxiliaryMapping_Click(object sender, EventArgs e) {
            SaveMapping(m_pnlAuxiliaries, txtAuxiliaryMappingFilePath, MappingTarget.Auxiliaries, m_auxiliaryWorkspaceLayer);
        }

        private void btnLoadAuxiliaryMapping_Click(object sender, EventArgs e) {
            LoadMapping(m_pnlAuxiliaries, txtAuxiliaryMappingFilePath, MappingTarget.Auxiliaries, m_auxiliaryWorkspaceLayer);
        }

        /// <summary>
        /// Writes the panel's current dataset and field mappings to an XML file the user chooses
        /// and remembers that file.
        /// </summary>
        private void SaveMapping(Panel panel, TextBox mappingFilePath, MappingTarget mappingTarget,
            HeImportWorkspaceLayer importWorkspaceLayer) {
            try {
                int maxAvailableSteps = 0;
                var associations = m_mediator.GetAssociationsForFeatureClasses(
                    panel, importWorkspaceLayer, ref maxAvailableSteps);
                // Without any association there is nothing to save, and no file dialog is shown.
                if(associations == null || associations.Count == 0) {
                    return;
                }
                FogFileSaver fileSaver = new FogFileSaver() {
                    DefaultExtension = "xml",
                    FileTypeName = CommonResources.XML_FILES
                };
                // The dialog starts from this tab's last mapping file, or else from the shared
                // last-used path if that file still exists.
                if(!string.IsNullOrEmpty(mappingFilePath.Text)) {
                    fileSaver.FilePath = mappingFilePath.Text;
                } else {
                    string lastUsedPath = m_project.ConfigurationManager.CurrentUser.RecentPaths.LastUsedPath(LAST_MAPPING_FILE_PATH);
                    if(File.Exists(lastUsedPath)) {
                        fileSaver.FilePath = lastUsedPath;
                    }
                }
                if(!fileSaver.SaveFile(this)) {
                    return;
                }
                WorkspaceMappingInfo mappingInfo = new WorkspaceMappingInfo() {
                    Target = mappingTarget
                };
                // Each association whose project element and external table are both set becomes
                // one dataset entry, with the element's DBName and the external table name.
                foreach(ImportInfo item in associations.Values) {
                    var featureClass = item.FogElement;
                    var externalFeatureClass = item.CorrespondingTable;
                    if(featureClass != null && externalFeatureClass != null) {
                        var datasetMapping = new DatasetMappingInfo() {
                            Name = featureClass.DBName,
                            ExternalName = GdbUtils.GetTableName(externalFeatureClass)
                        };
                        // Each field pair of the association is saved as a direct field-to-field
                        // mapping.
                        foreach(var pair in item.Map) {
                            datasetMapping.FieldMappingList.Add(new FieldMappingInfo() {
                                Field = pair.Key,
                                ExternalField = pair.Value,
                                MapType = FieldMappingType.FieldToField
                            });
                        }
                        mappingInfo.DatasetMappingInfoList.Add(datasetMapping);
                    }
                }
                using(UsualXmlSerializer serializer = new UsualXmlSerializer(typeof(WorkspaceMappingInfo))) {
                    serializer.Open(fileSaver.FilePath, false);
                    serializer.Serialize(mappingInfo);
                    serializer.Close();
                }
                // The path box and the recent-paths entry are updated only after the file has been
                // written.
                mappingFilePath.Text = fileSaver.FilePath;

                m_project.ConfigurationManager.CurrentUser.RecentPaths.SetLastPath(LAST_MAPPING_FILE_PATH,
                    fileSaver.FilePath);
                m_project.ConfigurationManager.CurrentUser.SaveSettings();
            } catch(Exception exc) {
                CommonUtils.ShowUnknownErrorMessage(this, exc);
            }
        }

        /// <summary>
        /// Reads a mapping XML file and applies it to the panel's controls through the mediator,
        /// rejecting files written for another tab.
        /// </summary>
        private void LoadMapping(Panel panel, TextBox mappingFilePath, MappingTarget mappingTarget,
            HeImportWorkspaceLayer importWorkspaceLayer) {
            try {
                FogFileOpener fileOpener = new FogFileOpener() {
                    DefaultExtension = "xml",
                    FileTypeName = CommonResources.XML_FILES
                };
                if(!string.IsNullOrEmpty(mappingFilePath.Text)) {
                    fileOpener.FilePath = mappingFilePath.Text;
                } else {
                    string lastUsedPath = m_project.ConfigurationManager.CurrentUser.RecentPaths.LastUsedPath(LAST_MAPPING_FILE_PATH);
                    // Unlike SaveMapping, the last-used path is offered even if the file no longer
                    // exists.
                    if(!string.IsNullOrEmpty(lastUsedPath)) {
                        fileOpener.FilePath = lastUsedPath;
                    }
                }
                if(!fileOpener.OpenFile(this)) {
                    return;
                }
                WorkspaceMappingInfo mappingInfo = new WorkspaceMappingInfo();
                // Any failure while reading or deserializing is reported as a wrong mapping file,
                // not as an unknown error.
                try {
                    using(UsualXmlDeserializer deserializer = new UsualXmlDeserializer(typeof(WorkspaceMappingInfo))) {
                        deserializer.Open(fileOpener.FilePath);
                        mappingInfo = (WorkspaceMappingInfo)deserializer.Deserialize();
                        deserializer.Close();
                    }
                } catch(Exception) {
                    CommonUtils.ShowWarningMessage(this, Resources.ERROR_WRONG_MAPPING_FILE_SELECTED);
                    return;
                }
                // A file saved for another target, for example an area mapping loaded on the
                // network tab, gets the same wrong-file warning.
                if(mappingInfo.Target != mappingTarget) {
                    CommonUtils.ShowWarningMessage(this, Resources.ERROR_WRONG_MAPPING_FILE_SELECTED);
                    return;
                }
                mappingFilePath.Text = fileOpener.FilePath;
                // Import-specific failures while applying the mapping are shown as warnings by the
                // catch below.
                m_mediator.UpdateMappingByExternalFile(panel, importWorkspaceLayer, mappingInfo);

                m_project.ConfigurationManager.CurrentUser.RecentPaths.SetLastPath(LAST_MAPPING_FILE_PATH,
                    fileOpener.FilePath);
                m_project.ConfigurationManager.CurrentUser.SaveSettings();
            } catch(FogImportFromWorkspaceException exc) {
                CommonUtils.ShowWarningMessage(this, exc.Message);
            } catch(Exception exc) {
                CommonUtils.ShowUnknownErrorMessage(this, exc);
            }
        }

        /// <summary>
        /// A feature class source matches only a target element that has a feature class with the
        /// same shape type; a table source matches only a target whose ESRITable is not a feature
        /// class.
        /// </summary>
        public bool ValidateDoShapeTypesMatch(ITable source, string targetElementName) {
            IFogElement target = m_project.Structure[targetElementName];
            if(source is IFeatureClass) {
                if(target.ESRIFeatureClass == null) {
                    return false;
                }
                if(((IFeatureClass)source).ShapeType != target.ESRIFeatureClass.ShapeType) {
                    return false;
                }
            } else if(target.ESRITable is IFeatureClass) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The three selection handlers change every section box and then recompute the
        /// merge-groups box, which depends on the groups section.
        /// </summary>
        private void btnIdbfSelectAll_Click(object sender, EventArgs e) {
            var panel = this.m_pnlIdbf;
            foreach(HeNativeImportSectionCheckBox checkBox in panel.Controls.OfType<HeNativeImportSectionCheckBox>()) {
                checkBox.Checked = true;
            }
            this.UpdateMergeGroupsCheckboxEnabledState();
        }

        private void btnIdbfSelectNone_Click(object sender, EventArgs e) {
            var panel = this.m_pnlIdbf;
            foreach(HeNativeImportSectionCheckBox checkBox in panel.Controls.OfType<HeNativeImportSectionCheckBox>()) {
                checkBox.Checked = false;
            }
            this.UpdateMergeGroupsCheckboxEnabledState();
        }

        private void btnIdbfInvertSelection_Click(object sender, EventArgs e) {
            var panel = this.m_pnlIdbf;
            foreach(HeNativeImportSectionCheckBox checkBox in panel.Controls.OfType<HeNativeImportSectionCheckBox>()) {
                checkBox.Checked = !checkBox.Checked;
            }
            this.UpdateMergeGroupsCheckboxEnabledState();
        }

        /// <summary>
        /// Gives the combo the map of the current application context so it can list that map's
        /// layers.
        /// </summary>
        private void InitializeRepresentationPointsControls(LayerSelectionControl combo) {
            combo.Map = FOG.Common.ApplicationContext.Current.DefaultMapContext.Map;
        }

        /// <summary>
        /// Builds a query filter whose where clause lists the OIDs of the layer's selected
        /// features; with no selection the clause is for OID -1 instead.
        /// </summary>
        private IQueryFilter CreateQueryFilterFromSelection(IFeatureLayer featureLayer) {
            var selectedOids = new System.Collections.Generic.HashSet<int>();
            // The cursor is created with the Selected option and reads the layer's selected
            // features.
            using (FOGCursor cursor = FOGCursor.MakeSearchCursor(featureLayer, null, true, CursorOptions.Selected))
            {
                foreach (IRow row in cursor.Rows)
                {
                    selectedOids.Add(row.OID);
                }
            }

            var whereClause = selectedOids.Any() ? ((ITable)featureLayer.FeatureClass).OidInList(selectedOids) : ((ITable)featureLayer.FeatureClass).OidEquals(-1);
            return FOG.Common.GdbUtils.CreateQueryFilter(string.Empty, whereClause);
        }

        /// <summary>
        /// Does nothing unless the "only selected" box is enabled and checked; otherwise every
        /// association gets the same selection filter.
        /// </summary>
        private void AppendFilterToAssociations(IDictionary<string, IFogProjectTableImportInfo> associations, LayerSelectionControl layerCombo, CheckBox checkBoxOnlySelected)
        {
            if (!checkBoxOnlySelected.Enabled || !checkBoxOnlySelected.Checked)
            {
                return;
            }

            var selectedFeatureLayer = (IFeatureLayer)layerCombo.SelectedLayer;
            var queryFilter = this.CreateQueryFilterFromSelection(selectedFeatureLayer);
            foreach (var association in associations.Values)
            {
                association.CorrespondigTableFilter = queryFilter;
            }
        }

        /// <summary>
        /// A DropDownList combo gets a light gray background while disabled and a white one while
        /// enabled.
        /// </summary>
        private void cmbImportMode_EnabledChanged(object sender, EventArgs e) {
            cmbImportMode.BackColor = cmbImportMode.Enabled ? Color.White : Color.LightGray;
        }

        private void MediatorOnSelectedModeChanged(object sender, EventArgs e) {
            this.UpdateMergeGroupsCheckboxEnabledState();
        }

        private void chkIdbfGroups_CheckedChanged(object sender, EventArgs e) {
            this.UpdateMergeGroupsCheckboxEnabledState();
        }

        /// <summary>
        /// Enables merge-groups when the groups section is checked in Replace mode, or in
        /// UpdateExisting mode whether or not that section is checked, and sets Checked to the same
        /// value.
        /// </summary>
        private void UpdateMergeGroupsCheckboxEnabledState() {
            // m_mediator is still null while InitializeComponent runs in the constructor, so the
            // null-conditional keeps this check from throwing if it is reached then.
            var idbfGroupsIsSelectedAndOverwriteMode = (this.chkIdbfGroups.Checked && (this.m_mediator?.SelectedMode == ImportDataTransferMode.Replace));
            var haveProjectsGroupsToMerge = (this.m_mediator?.SelectedMode == ImportDataTransferMode.UpdateExisting);
            this.chkMergeGroups.Enabled = ((idbfGroupsIsSelectedAndOverwriteMode || haveProjectsGroupsToMerge));
            // For example, groups checked in Replace mode leaves the box enabled and checked; in
            // any mode other than Replace or UpdateExisting it is disabled and unchecked.
            this.chkMergeGroups.Checked = this.chkMergeGroups.Enabled;
        }

        /// <summary>
        /// Applies localized resources for the given key, then the key's error text, icon
        /// alignment, icon padding and tooltip.
        /// </summary>
        private void ApplyControlResources(System.ComponentModel.ComponentResourceManager resources, Control control, string name) {
            resources.ApplyResources(control, name);
            // A tab page shows no error icon: the icon's window would go into the TabControl,
            // which takes tab pages only (Mono adds it to the control's parent).
            if(!(control is TabPage)) {
                // Reads the resource keys name + ".Error", name + ".IconAlignment" and name +
                // ".IconPadding" for this control.
                this.errorProvider.SetError(control, resources.GetString(name + ".Error"));
                this.errorProvider.SetIconAlignment(control, (ErrorIconAlignment)resources.GetObject(name + ".IconAlignment"));
                this.errorProvider.SetIconPadding(control, (int)resources.GetObject(name + ".IconPadding"));
            }
            // The control's Name is set to the resource key.
            control.Name = name;
            this.tltImportWizard.SetToolTip(control, resources.GetString(name + ".ToolTip"));
        }

        /// <summary>
        /// Applies resources, optionally pre-checks the box, and sets the section it stands for,
        /// which ImportFromIdbf collects when the box is checked.
        /// </summary>
        private void InitializeSectionCheckBox(System.ComponentModel.ComponentResourceManager resources, HeNativeImportSectionCheckBox checkBox,
            string name, HeNativeImportSection section, bool isChecked) {
            ApplyControlResources(resources, checkBox, name);
            if(isChecked) {
                checkBox.Checked = true;
                checkBox.CheckState = CheckState.Checked;
            }
            // The section must be set here, since ImportFromIdbf reads only Section from each
            // checked box.
            checkBox.Section = section;
            checkBox.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// Sets the shared look of the three layer combos; Map is left null here and assigned in
        /// OnLoad.
        /// </summary>
        private void InitializeLayerSelection(System.ComponentModel.ComponentResourceManager resources, LayerSelectionControl layerCombo, string name) {
            ApplyControlResources(resources, layerCombo, name);
            layerCombo.AllowResizeDropDown = true;
            layerCombo.ControlSize = new System.Drawing.Size(1, 1);
            layerCombo.DropSize = new System.Drawing.Size(177, 33);
            layerCombo.GeometryType = esriGeometryType.esriGeometryAny;
            layerCombo.IncludeWorkspaceOption = true;
            layerCombo.Map = null;
        }

        /// <summary>
        /// Makes a path text control editable and empty after applying its resources.
        /// </summary>
        private void InitializeFilePathText(System.ComponentModel.ComponentResourceManager resources, FOGTextControl textControl, string name) {
            ApplyControlResources(resources, textControl, name);
            textControl.Editable = true;
            textControl.Value = "";
        }

        /// <summary>
        /// Applies resources to a button and wires its click handler, so each handler is attached
        /// once here.
        /// </summary>
        private void InitializeButton(System.ComponentModel.ComponentResourceManager resources, Button button, string name, EventHandler clickHandler) {
            ApplyControlResources(resources, button, name);
            button.UseVisualStyleBackColor = true;
            button.Click += clickHandler;
        }

        /// <summary>
        /// Creates every control, applies localized resources through the helpers above, nests the
        /// controls into the tabs and panels, and adds the tabs in the order network, area, native
        /// database, auxiliaries, which SetTabPageOptions relies on.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeImportWizardDialog));
            this.cmbImportMode = new System.Windows.Forms.ComboBox();
            this.chbConvertValues = new System.Windows.Forms.CheckBox();
            this.lblImportMode = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tltImportWizard = new System.Windows.Forms.ToolTip(this.components);
            this.chbAddPrefixToExistingOnly = new System.Windows.Forms.CheckBox();
            this.txtAreaMappingFilePath = new FOGTextControl(this.components);
            this.btnLoadAreaMapping = new System.Windows.Forms.Button();
            this.btnSaveAreaMapping = new System.Windows.Forms.Button();
            this.m_txtAreaWorkspacePath = new FOGTextControl(this.components);
            this.m_btnGetSpatialReference = new System.Windows.Forms.Button();
            this.m_btnShowAreaOpenDialog = new System.Windows.Forms.Button();
            this.btnSaveNetworkMapping = new System.Windows.Forms.Button();
            this.txtNetworkMappingFilePath = new FOGTextControl(this.components);
            this.btnLoadNetworkMapping = new System.Windows.Forms.Button();
            this.txtNetworkWorkspacePath = new FOGTextControl(this.components);
            this.m_btnShowNetworkOpenDialog = new System.Windows.Forms.Button();
            this.m_txtAuxiliaryWorkspacePath = new FOGTextControl(this.components);
            this.m_btnShowAuxiliaryOpenDialog = new System.Windows.Forms.Button();
            this.btnSaveAuxiliaryMapping = new System.Windows.Forms.Button();
            this.txtAuxiliaryMappingFilePath = new FOGTextControl(this.components);
            this.btnLoadAuxiliaryMapping = new System.Windows.Forms.Button();
            this.grbSettings = new System.Windows.Forms.GroupBox();
            this.pnlMainImportSettings = new System.Windows.Forms.Panel();
            this.txbPrefix = new System.Windows.Forms.TextBox();
            this.lblPrefix = new System.Windows.Forms.Label();
            this.m_chkShowAllWarnings = new System.Windows.Forms.CheckBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.m_tbpIdbf = new System.Windows.Forms.TabPage();
            this.selectionModificationControl1 = new SelectionModificationControl();
            this.m_pnlIdbf = new System.Windows.Forms.Panel();
            this.chkIdbfRiskClasses = new HeNativeImportSectionCheckBox();
            this.chkIdbfNotes = new HeNativeImportSectionCheckBox();
            this.chkIdbfBauwerke = new HeNativeImportSectionCheckBox();
            this.chkIdbfDesign = new HeNativeImportSectionCheckBox();
            this.chkStreetInlets = new HeNativeImportSectionCheckBox();
            this.chkMergeGroups = new System.Windows.Forms.CheckBox();
            this.chkCatchments = new HeNativeImportSectionCheckBox();
            this.chkIdbfStormwaterTreatment = new HeNativeImportSectionCheckBox();
            this.chkIdbfMeasurementData = new HeNativeImportSectionCheckBox();
            this.chkIdbfLongitudinalSectionConfiguration = new HeNativeImportSectionCheckBox();
            this.chkIdbfLongitudinalDefintionSection = new HeNativeImportSectionCheckBox();
            this.chkIdbfLangzeit = new HeNativeImportSectionCheckBox();
            this.chkIdbfRainRaster = new HeNativeImportSectionCheckBox();
            this.chkIdbfOtterKoenigerParameter = new HeNativeImportSectionCheckBox();
            this.chkExternalAreas = new HeNativeImportSectionCheckBox();
            this.chkIdbfEtran2D = new HeNativeImportSectionCheckBox();
            this.chkIdbfKostra = new HeNativeImportSectionCheckBox();
            this.chkIdbfCrossSectionsList = new HeNativeImportSectionCheckBox();
            this.chkIdbfZebevParameters = new HeNativeImportSectionCheckBox();
            this.chkIdbfHystemParameters = new HeNativeImportSectionCheckBox();
            this.chkIdbfExtranParameters = new HeNativeImportSectionCheckBox();
            this.chkIdbfGroups = new HeNativeImportSectionCheckBox();
            this.chkIdbfRules = new HeNativeImportSectionCheckBox();
            this.chkIdbfPollutants = new HeNativeImportSectionCheckBox();
            this.chkIdbfPointSource = new HeNativeImportSectionCheckBox();
            this.chkIdnfFlowPatterns = new HeNativeImportSectionCheckBox();
            this.chkIdbfEvaporations = new HeNativeImportSectionCheckBox();
            this.chkIdbfSoilTypes = new HeNativeImportSectionCheckBox();
            this.chkIdbfRunoffParameters = new HeNativeImportSectionCheckBox();
            this.chkIdbfSettlementTypes = new HeNativeImportSectionCheckBox();
            this.chkIdbfStreets = new HeNativeImportSectionCheckBox();
            this.chkIdbfCrossSections = new HeNativeImportSectionCheckBox();
            this.chkIdbfRainSeries = new HeNativeImportSectionCheckBox();
            this.chkIdbfRaingauges = new HeNativeImportSectionCheckBox();
            this.chkIdbfAreas = new HeNativeImportSectionCheckBox();
            this.chkIdbfNetwork = new HeNativeImportSectionCheckBox();
            this.lblIdbfDatabase = new System.Windows.Forms.Label();
            this.m_idbfFileName = new FilePathControl();
            this.m_tbpArea = new System.Windows.Forms.TabPage();
            this.cmbAreaLayer = new LayerSelectionControl();
            this.lblLayerArea = new System.Windows.Forms.Label();
            this.chkAreasOnlySelectedFeatures = new System.Windows.Forms.CheckBox();
            this.pnlAreaMapping = new System.Windows.Forms.Panel();
            this.m_txtOriginalSpatialReference = new System.Windows.Forms.TextBox();
            this.m_lblDefaultSpatialReference = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_pnlArea = new System.Windows.Forms.Panel();
            this.m_tbpNewtorkAndStructures = new System.Windows.Forms.TabPage();
            this.cmbNetworkLayer = new LayerSelectionControl();
            this.label4 = new System.Windows.Forms.Label();
            this.chkNetworkOnlySelectedFeatures = new System.Windows.Forms.CheckBox();
            this.pnlNetworkMapping = new System.Windows.Forms.Panel();
            this.m_pnlNetwork = new System.Windows.Forms.Panel();
            this.lblWorkspacePath = new System.Windows.Forms.Label();
            this.m_tcImport = new System.Windows.Forms.TabControl();
            this.m_tbpAuxiliaries = new System.Windows.Forms.TabPage();
            this.cmbAuxiliaryLayer = new LayerSelectionControl();
            this.lblLayer = new System.Windows.Forms.Label();
            this.chkAuxiliariesOnlySelectedFeatures = new System.Windows.Forms.CheckBox();
            this.pnlAuxiliaryMapping = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.m_pnlAuxiliaries = new System.Windows.Forms.Panel();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblMappingFile = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblAuxiliaryMapping = new System.Windows.Forms.Label();
            this.grbSettings.SuspendLayout();
            this.pnlMainImportSettings.SuspendLayout();
            this.m_tbpIdbf.SuspendLayout();
            this.m_pnlIdbf.SuspendLayout();
            this.m_tbpArea.SuspendLayout();
            this.pnlAreaMapping.SuspendLayout();
            this.m_tbpNewtorkAndStructures.SuspendLayout();
            this.pnlNetworkMapping.SuspendLayout();
            this.m_tcImport.SuspendLayout();
            this.m_tbpAuxiliaries.SuspendLayout();
            this.pnlAuxiliaryMapping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            ApplyControlResources(resources, label2, "label2");
            // 
            // lblMappingFile
            // 
            ApplyControlResources(resources, lblMappingFile, "lblMappingFile");
            // 
            // lblAuxiliaryMapping
            // 
            ApplyControlResources(resources, lblAuxiliaryMapping, "lblAuxiliaryMapping");
            // 
            // cmbImportMode
            // 
            ApplyControlResources(resources, this.cmbImportMode, "cmbImportMode");
            this.cmbImportMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbImportMode.FormattingEnabled = true;
            this.cmbImportMode.EnabledChanged += new System.EventHandler(this.cmbImportMode_EnabledChanged);
            // 
            // chbConvertValues
            // 
            ApplyControlResources(resources, this.chbConvertValues, "chbConvertValues");
            this.chbConvertValues.UseVisualStyleBackColor = true;
            // 
            // lblImportMode
            // 
            ApplyControlResources(resources, this.lblImportMode, "lblImportMode");
            // 
            // btnCancel
            // 
            ApplyControlResources(resources, this.btnCancel, "btnCancel");
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            InitializeButton(resources, this.btnOK, "btnOK", this.btnOK_Click);
            // 
            // chbAddPrefixToExistingOnly
            // 
            ApplyControlResources(resources, this.chbAddPrefixToExistingOnly, "chbAddPrefixToExistingOnly");
            this.chbAddPrefixToExistingOnly.UseVisualStyleBackColor = true;
            // 
            // txtAreaMappingFilePath
            // 
            InitializeFilePathText(resources, this.txtAreaMappingFilePath, "txtAreaMappingFilePath");
            // 
            // btnLoadAreaMapping
            // 
            InitializeButton(resources, this.btnLoadAreaMapping, "btnLoadAreaMapping", this.btnLoadAreaMapping_Click);
            // 
            // btnSaveAreaMapping
            // 
            InitializeButton(resources, this.btnSaveAreaMapping, "btnSaveAreaMapping", this.btnSaveAreaMapping_Click);
            // 
            // m_txtAreaWorkspacePath
            // 
            InitializeFilePathText(resources, this.m_txtAreaWorkspacePath, "m_txtAreaWorkspacePath");
            this.m_txtAreaWorkspacePath.Leave += new System.EventHandler(this.m_txtAreaWorkspacePath_Leave);
            // 
            // m_btnGetSpatialReference
            // 
            InitializeButton(resources, this.m_btnGetSpatialReference, "m_btnGetSpatialReference", this.m_btnGetSpatialReference_Click);
            // 
            // m_btnShowAreaOpenDialog
            // 
            InitializeButton(resources, this.m_btnShowAreaOpenDialog, "m_btnShowAreaOpenDialog", this.m_btnShowAreaOpenDialog_Click);
            // 
            // btnSaveNetworkMapping
            // 
            InitializeButton(resources, this.btnSaveNetworkMapping, "btnSaveNetworkMapping", this.btnSaveNetworkMapping_Click);
            // 
            // txtNetworkMappingFilePath
            // 
            InitializeFilePathText(resources, this.txtNetworkMappingFilePath, "txtNetworkMappingFilePath");
            // 
            // btnLoadNetworkMapping
            // 
            InitializeButton(resources, this.btnLoadNetworkMapping, "btnLoadNetworkMapping", this.btnLoadNetworkMapping_Click);
            // 
            // txtNetworkWorkspacePath
            // 
            InitializeFilePathText(resources, this.txtNetworkWorkspacePath, "txtNetworkWorkspacePath");
            this.txtNetworkWorkspacePath.Leave += new System.EventHandler(this.txtNetworkWorkspacePath_Leave);
            // 
            // m_btnShowNetworkOpenDialog
            // 
            InitializeButton(resources, this.m_btnShowNetworkOpenDialog, "m_btnShowNetworkOpenDialog", this.m_btnShowNetworkOpenDialog_Click);
            // 
            // m_txtAuxiliaryWorkspacePath
            // 
            InitializeFilePathText(resources, this.m_txtAuxiliaryWorkspacePath, "m_txtAuxiliaryWorkspacePath");
            this.m_txtAuxiliaryWorkspacePath.Leave += new System.EventHandler(this.m_txtAuxiliaryWorkspacePath_Leave);
            // 
            // m_btnShowAuxiliaryOpenDialog
            // 
            InitializeButton(resources, this.m_btnShowAuxiliaryOpenDialog, "m_btnShowAuxiliaryOpenDialog", this.m_btnShowAuxiliaryOpenDialog_Click);
            // 
            // btnSaveAuxiliaryMapping
            // 
            InitializeButton(resources, this.btnSaveAuxiliaryMapping, "btnSaveAuxiliaryMapping", this.btnSaveAuxiliaryMapping_Click);
            // 
            // txtAuxiliaryMappingFilePath
            // 
            InitializeFilePathText(resources, this.txtAuxiliaryMappingFilePath, "txtAuxiliaryMappingFilePath");
            // 
            // btnLoadAuxiliaryMapping
            // 
            InitializeButton(resources, this.btnLoadAuxiliaryMapping, "btnLoadAuxiliaryMapping", this.btnLoadAuxiliaryMapping_Click);
            // 
            // grbSettings
            // 
            resources.ApplyResources(this.grbSettings, "grbSettings");
            this.grbSettings.Controls.Add(this.pnlMainImportSettings);
            this.grbSettings.Controls.Add(this.m_chkShowAllWarnings);
            this.grbSettings.Controls.Add(this.chbConvertValues);
            this.grbSettings.Controls.Add(this.lblImportMode);
            this.grbSettings.Controls.Add(this.cmbImportMode);
            ApplyControlResources(resources, this.grbSettings, "grbSettings");
            this.grbSettings.TabStop = false;
            // 
            // pnlMainImportSettings
            // 
            resources.ApplyResources(this.pnlMainImportSettings, "pnlMainImportSettings");
            this.pnlMainImportSettings.Controls.Add(this.chbAddPrefixToExistingOnly);
            this.pnlMainImportSettings.Controls.Add(this.txbPrefix);
            this.pnlMainImportSettings.Controls.Add(this.lblPrefix);
            ApplyControlResources(resources, this.pnlMainImportSettings, "pnlMainImportSettings");
            // 
            // txbPrefix
            // 
            ApplyControlResources(resources, this.txbPrefix, "txbPrefix");
            // 
            // lblPrefix
            // 
            ApplyControlResources(resources, this.lblPrefix, "lblPrefix");
            // 
            // m_chkShowAllWarnings
            // 
            ApplyControlResources(resources, this.m_chkShowAllWarnings, "m_chkShowAllWarnings");
            this.m_chkShowAllWarnings.Checked = true;
            this.m_chkShowAllWarnings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_chkShowAllWarnings.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            InitializeButton(resources, this.btnHelp, "btnHelp", this.btnHelp_Click);
            // 
            // m_tbpIdbf
            // 
            resources.ApplyResources(this.m_tbpIdbf, "m_tbpIdbf");
            this.m_tbpIdbf.Controls.Add(this.selectionModificationControl1);
            this.m_tbpIdbf.Controls.Add(this.m_pnlIdbf);
            this.m_tbpIdbf.Controls.Add(this.lblIdbfDatabase);
            this.m_tbpIdbf.Controls.Add(this.m_idbfFileName);
            ApplyControlResources(resources, this.m_tbpIdbf, "m_tbpIdbf");
            this.m_tbpIdbf.UseVisualStyleBackColor = true;
            // 
            // selectionModificationControl1
            // 
            ApplyControlResources(resources, this.selectionModificationControl1, "selectionModificationControl1");
            this.selectionModificationControl1.RestoreSelectionEnabled = false;
            this.selectionModificationControl1.SelectAllClick += new System.EventHandler(this.btnIdbfSelectAll_Click);
            this.selectionModificationControl1.SelectNoneClick += new System.EventHandler(this.btnIdbfSelectNone_Click);
            this.selectionModificationControl1.InvertSelectionClick += new System.EventHandler(this.btnIdbfInvertSelection_Click);
            // 
            // m_pnlIdbf
            // 
            resources.ApplyResources(this.m_pnlIdbf, "m_pnlIdbf");
            this.m_pnlIdbf.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_pnlIdbf.Controls.Add(this.chkIdbfRiskClasses);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfNotes);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfBauwerke);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfDesign);
            this.m_pnlIdbf.Controls.Add(this.chkStreetInlets);
            this.m_pnlIdbf.Controls.Add(this.chkMergeGroups);
            this.m_pnlIdbf.Controls.Add(this.chkCatchments);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfStormwaterTreatment);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfMeasurementData);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfLongitudinalSectionConfiguration);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfLongitudinalDefintionSection);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfLangzeit);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfRainRaster);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfOtterKoenigerParameter);
            this.m_pnlIdbf.Controls.Add(this.chkExternalAreas);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfEtran2D);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfKostra);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfCrossSectionsList);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfZebevParameters);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfHystemParameters);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfExtranParameters);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfGroups);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfRules);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfPollutants);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfPointSource);
            this.m_pnlIdbf.Controls.Add(this.chkIdnfFlowPatterns);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfEvaporations);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfSoilTypes);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfRunoffParameters);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfSettlementTypes);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfStreets);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfCrossSections);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfRainSeries);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfRaingauges);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfAreas);
            this.m_pnlIdbf.Controls.Add(this.chkIdbfNetwork);
            ApplyControlResources(resources, this.m_pnlIdbf, "m_pnlIdbf");
            // 
            // section check boxes
            // 
            InitializeSectionCheckBox(resources, this.chkIdbfRiskClasses, "chkIdbfRiskClasses", HeNativeImportSection.RiskClasses, true);
            InitializeSectionCheckBox(resources, this.chkIdbfNotes, "chkIdbfNotes", HeNativeImportSection.Notes, false);
            InitializeSectionCheckBox(resources, this.chkIdbfBauwerke, "chkIdbfBauwerke", HeNativeImportSection.Bauwerke, true);
            InitializeSectionCheckBox(resources, this.chkIdbfDesign, "chkIdbfDesign", HeNativeImportSection.DesignParameterSets, false);
            InitializeSectionCheckBox(resources, this.chkStreetInlets, "chkStreetInlets", HeNativeImportSection.StreetInlets, true);
            // 
            // chkMergeGroups
            // 
            ApplyControlResources(resources, this.chkMergeGroups, "chkMergeGroups");
            this.chkMergeGroups.Checked = true;
            this.chkMergeGroups.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMergeGroups.UseVisualStyleBackColor = true;
            InitializeSectionCheckBox(resources, this.chkCatchments, "chkCatchments", HeNativeImportSection.Catchments, true);
            InitializeSectionCheckBox(resources, this.chkIdbfStormwaterTreatment, "chkIdbfStormwaterTreatment", HeNativeImportSection.StormwaterTreatments, true);
            InitializeSectionCheckBox(resources, this.chkIdbfMeasurementData, "chkIdbfMeasurementData", HeNativeImportSection.MeasurementData, true);
            InitializeSectionCheckBox(resources, this.chkIdbfLongitudinalSectionConfiguration, "chkIdbfLongitudinalSectionConfiguration", HeNativeImportSection.LongitudinalSectionConfiguration, false);
            InitializeSectionCheckBox(resources, this.chkIdbfLongitudinalDefintionSection, "chkIdbfLongitudinalDefintionSection", HeNativeImportSection.LongitudinalSectionDefinitions, false);
            InitializeSectionCheckBox(resources, this.chkIdbfLangzeit, "chkIdbfLangzeit", HeNativeImportSection.LangzeitParameterSets, false);
            InitializeSectionCheckBox(resources, this.chkIdbfRainRaster, "chkIdbfRainRaster", HeNativeImportSection.RainRaster, true);
            InitializeSectionCheckBox(resources, this.chkIdbfOtterKoenigerParameter, "chkIdbfOtterKoenigerParameter", HeNativeImportSection.OtterKoenigerParameterSets, false);
            InitializeSectionCheckBox(resources, this.chkExternalAreas, "chkExternalAreas", HeNativeImportSection.ExternalAreas, true);
            InitializeSectionCheckBox(resources, this.chkIdbfEtran2D, "chkIdbfEtran2D", HeNativeImportSection.Extran2DParameterSets, false);
            InitializeSectionCheckBox(resources, this.chkIdbfKostra, "chkIdbfKostra", HeNativeImportSection.KostraData, false);
            InitializeSectionCheckBox(resources, this.chkIdbfCrossSectionsList, "chkIdbfCrossSectionsList", HeNativeImportSection.CrossSectionLists, false);
            InitializeSectionCheckBox(resources, this.chkIdbfZebevParameters, "chkIdbfZebevParameters", HeNativeImportSection.ZebevParameterSets, false);
            InitializeSectionCheckBox(resources, this.chkIdbfHystemParameters, "chkIdbfHystemParameters", HeNativeImportSection.HystemParameterSets, false);
            InitializeSectionCheckBox(resources, this.chkIdbfExtranParameters, "chkIdbfExtranParameters", HeNativeImportSection.ExtranParameterSets, false);
            InitializeSectionCheckBox(resources, this.chkIdbfGroups, "chkIdbfGroups", HeNativeImportSection.Groups, true);
            this.chkIdbfGroups.CheckedChanged += new System.EventHandler(this.chkIdbfGroups_CheckedChanged);
            InitializeSectionCheckBox(resources, this.chkIdbfRules, "chkIdbfRules", HeNativeImportSection.Rules, true);
            InitializeSectionCheckBox(resources, this.chkIdbfPollutants, "chkIdbfPollutants", HeNativeImportSection.Pollutants, true);
            InitializeSectionCheckBox(resources, this.chkIdbfPointSource, "chkIdbfPointSource", HeNativeImportSection.PointSources, true);
            InitializeSectionCheckBox(resources, this.chkIdnfFlowPatterns, "chkIdnfFlowPatterns", HeNativeImportSection.DryWeatherFlowPattern, true);
            InitializeSectionCheckBox(resources, this.chkIdbfEvaporations, "chkIdbfEvaporations", HeNativeImportSection.Evaporations, true);
            InitializeSectionCheckBox(resources, this.chkIdbfSoilTypes, "chkIdbfSoilTypes", HeNativeImportSection.SoilTypes, true);
            InitializeSectionCheckBox(resources, this.chkIdbfRunoffParameters, "chkIdbfRunoffParameters", HeNativeImportSection.RunoffParameters, true);
            InitializeSectionCheckBox(resources, this.chkIdbfSettlementTypes, "chkIdbfSettlementTypes", HeNativeImportSection.SettlementType, true);
            InitializeSectionCheckBox(resources, this.chkIdbfStreets, "chkIdbfStreets", HeNativeImportSection.Streets, true);
            InitializeSectionCheckBox(resources, this.chkIdbfCrossSections, "chkIdbfCrossSections", HeNativeImportSection.CrossSectionsSections, true);
            InitializeSectionCheckBox(resources, this.chkIdbfRainSeries, "chkIdbfRainSeries", HeNativeImportSection.RainSeries, true);
            InitializeSectionCheckBox(resources, this.chkIdbfRaingauges, "chkIdbfRaingauges", HeNativeImportSection.Raingauges, true);
            InitializeSectionCheckBox(resources, this.chkIdbfAreas, "chkIdbfAreas", HeNativeImportSection.Areas, true);
            InitializeSectionCheckBox(resources, this.chkIdbfNetwork, "chkIdbfNetwork", HeNativeImportSection.NetworkElements, true);
            // 
            // lblIdbfDatabase
            // 
            ApplyControlResources(resources, this.lblIdbfDatabase, "lblIdbfDatabase");
            // 
            // m_idbfFileName
            // 
            ApplyControlResources(resources, this.m_idbfFileName, "m_idbfFileName");
            this.m_idbfFileName.AllowNotExistingFiles = false;
            this.m_idbfFileName.DefaultExtension = "";
            this.m_idbfFileName.FilePath = "";
            this.m_idbfFileName.FileTypeName = "";
            this.m_idbfFileName.IsSaveDialog = false;
            // 
            // m_tbpArea
            // 
            resources.ApplyResources(this.m_tbpArea, "m_tbpArea");
            this.m_tbpArea.Controls.Add(this.cmbAreaLayer);
            this.m_tbpArea.Controls.Add(this.lblLayerArea);
            this.m_tbpArea.Controls.Add(this.chkAreasOnlySelectedFeatures);
            this.m_tbpArea.Controls.Add(this.pnlAreaMapping);
            this.m_tbpArea.Controls.Add(this.m_txtOriginalSpatialReference);
            this.m_tbpArea.Controls.Add(this.m_txtAreaWorkspacePath);
            this.m_tbpArea.Controls.Add(this.m_lblDefaultSpatialReference);
            this.m_tbpArea.Controls.Add(this.label1);
            this.m_tbpArea.Controls.Add(this.m_btnGetSpatialReference);
            this.m_tbpArea.Controls.Add(this.m_btnShowAreaOpenDialog);
            this.m_tbpArea.Controls.Add(this.m_pnlArea);
            ApplyControlResources(resources, this.m_tbpArea, "m_tbpArea");
            this.m_tbpArea.UseVisualStyleBackColor = true;
            // 
            // cmbAreaLayer
            // 
            InitializeLayerSelection(resources, this.cmbAreaLayer, "cmbAreaLayer");
            this.cmbAreaLayer.SelectedIndexChanged += new System.EventHandler(this.cmbAreaLayer_SelectedIndexChanged);
            // 
            // lblLayerArea
            // 
            ApplyControlResources(resources, this.lblLayerArea, "lblLayerArea");
            // 
            // chkAreasOnlySelectedFeatures
            // 
            ApplyControlResources(resources, this.chkAreasOnlySelectedFeatures, "chkAreasOnlySelectedFeatures");
            this.chkAreasOnlySelectedFeatures.UseVisualStyleBackColor = true;
            // 
            // pnlAreaMapping
            // 
            resources.ApplyResources(this.pnlAreaMapping, "pnlAreaMapping");
            this.pnlAreaMapping.Controls.Add(this.txtAreaMappingFilePath);
            this.pnlAreaMapping.Controls.Add(label2);
            this.pnlAreaMapping.Controls.Add(this.btnLoadAreaMapping);
            this.pnlAreaMapping.Controls.Add(this.btnSaveAreaMapping);
            ApplyControlResources(resources, this.pnlAreaMapping, "pnlAreaMapping");
            // 
            // m_txtOriginalSpatialReference
            // 
            ApplyControlResources(resources, this.m_txtOriginalSpatialReference, "m_txtOriginalSpatialReference");
            this.m_txtOriginalSpatialReference.ReadOnly = true;
            // 
            // m_lblDefaultSpatialReference
            // 
            ApplyControlResources(resources, this.m_lblDefaultSpatialReference, "m_lblDefaultSpatialReference");
            // 
            // label1
            // 
            ApplyControlResources(resources, this.label1, "label1");
            // 
            // m_pnlArea
            // 
            ApplyControlResources(resources, this.m_pnlArea, "m_pnlArea");
            this.m_pnlArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // m_tbpNewtorkAndStructures
            // 
            resources.ApplyResources(this.m_tbpNewtorkAndStructures, "m_tbpNewtorkAndStructures");
            this.m_tbpNewtorkAndStructures.Controls.Add(this.cmbNetworkLayer);
            this.m_tbpNewtorkAndStructures.Controls.Add(this.label4);
            this.m_tbpNewtorkAndStructures.Controls.Add(this.chkNetworkOnlySelectedFeatures);
            this.m_tbpNewtorkAndStructures.Controls.Add(this.pnlNetworkMapping);
            this.m_tbpNewtorkAndStructures.Controls.Add(this.m_pnlNetwork);
            this.m_tbpNewtorkAndStructures.Controls.Add(this.lblWorkspacePath);
            this.m_tbpNewtorkAndStructures.Controls.Add(this.txtNetworkWorkspacePath);
            this.m_tbpNewtorkAndStructures.Controls.Add(this.m_btnShowNetworkOpenDialog);
            ApplyControlResources(resources, this.m_tbpNewtorkAndStructures, "m_tbpNewtorkAndStructures");
            this.m_tbpNewtorkAndStructures.UseVisualStyleBackColor = true;
            // 
            // cmbNetworkLayer
            // 
            InitializeLayerSelection(resources, this.cmbNetworkLayer, "cmbNetworkLayer");
            this.cmbNetworkLayer.SelectedIndexChanged += new System.EventHandler(this.cmbNetworkLayer_SelectedIndexChanged);
            // 
            // label4
            // 
            ApplyControlResources(resources, this.label4, "label4");
            // 
            // chkNetworkOnlySelectedFeatures
            // 
            ApplyControlResources(resources, this.chkNetworkOnlySelectedFeatures, "chkNetworkOnlySelectedFeatures");
            this.chkNetworkOnlySelectedFeatures.UseVisualStyleBackColor = true;
            // 
            // pnlNetworkMapping
            // 
            resources.ApplyResources(this.pnlNetworkMapping, "pnlNetworkMapping");
            this.pnlNetworkMapping.Controls.Add(this.btnSaveNetworkMapping);
            this.pnlNetworkMapping.Controls.Add(this.txtNetworkMappingFilePath);
            this.pnlNetworkMapping.Controls.Add(lblMappingFile);
            this.pnlNetworkMapping.Controls.Add(this.btnLoadNetworkMapping);
            ApplyControlResources(resources, this.pnlNetworkMapping, "pnlNetworkMapping");
            // 
            // m_pnlNetwork
            // 
            ApplyControlResources(resources, this.m_pnlNetwork, "m_pnlNetwork");
            this.m_pnlNetwork.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // lblWorkspacePath
            // 
            ApplyControlResources(resources, this.lblWorkspacePath, "lblWorkspacePath");
            // 
            // m_tcImport
            // 
            resources.ApplyResources(this.m_tcImport, "m_tcImport");
            this.m_tcImport.Controls.Add(this.m_tbpNewtorkAndStructures);
            this.m_tcImport.Controls.Add(this.m_tbpArea);
            this.m_tcImport.Controls.Add(this.m_tbpIdbf);
            this.m_tcImport.Controls.Add(this.m_tbpAuxiliaries);
            ApplyControlResources(resources, this.m_tcImport, "m_tcImport");
            this.m_tcImport.HotTrack = true;
            this.m_tcImport.Multiline = true;
            this.m_tcImport.SelectedIndex = 0;
            this.m_tcImport.SelectedIndexChanged += new System.EventHandler(this.OnSelectedTabIndexChanged);
            // 
            // m_tbpAuxiliaries
            // 
            resources.ApplyResources(this.m_tbpAuxiliaries, "m_tbpAuxiliaries");
            this.m_tbpAuxiliaries.Controls.Add(this.cmbAuxiliaryLayer);
            this.m_tbpAuxiliaries.Controls.Add(this.lblLayer);
            this.m_tbpAuxiliaries.Controls.Add(this.chkAuxiliariesOnlySelectedFeatures);
            this.m_tbpAuxiliaries.Controls.Add(this.pnlAuxiliaryMapping);
            this.m_tbpAuxiliaries.Controls.Add(this.label3);
            this.m_tbpAuxiliaries.Controls.Add(this.m_txtAuxiliaryWorkspacePath);
            this.m_tbpAuxiliaries.Controls.Add(this.m_btnShowAuxiliaryOpenDialog);
            this.m_tbpAuxiliaries.Controls.Add(this.m_pnlAuxiliaries);
            ApplyControlResources(resources, this.m_tbpAuxiliaries, "m_tbpAuxiliaries");
            this.m_tbpAuxiliaries.UseVisualStyleBackColor = true;
            // 
            // cmbAuxiliaryLayer
            // 
            InitializeLayerSelection(resources, this.cmbAuxiliaryLayer, "cmbAuxiliaryLayer");
            this.cmbAuxiliaryLayer.SelectedIndexChanged += new System.EventHandler(this.cmbAuxiliaryLayer_SelectedIndexChanged);
            // 
            // lblLayer
            // 
            ApplyControlResources(resources, this.lblLayer, "lblLayer");
            // 
            // chkAuxiliariesOnlySelectedFeatures
            // 
            ApplyControlResources(resources, this.chkAuxiliariesOnlySelectedFeatures, "chkAuxiliariesOnlySelectedFeatures");
            this.chkAuxiliariesOnlySelectedFeatures.UseVisualStyleBackColor = true;
            // 
            // pnlAuxiliaryMapping
            // 
            resources.ApplyResources(this.pnlAuxiliaryMapping, "pnlAuxiliaryMapping");
            this.pnlAuxiliaryMapping.Controls.Add(this.btnSaveAuxiliaryMapping);
            this.pnlAuxiliaryMapping.Controls.Add(this.txtAuxiliaryMappingFilePath);
            this.pnlAuxiliaryMapping.Controls.Add(lblAuxiliaryMapping);
            this.pnlAuxiliaryMapping.Controls.Add(this.btnLoadAuxiliaryMapping);
            ApplyControlResources(resources, this.pnlAuxiliaryMapping, "pnlAuxiliaryMapping");
            // 
            // label3
            // 
            ApplyControlResources(resources, this.label3, "label3");
            // 
            // m_pnlAuxiliaries
            // 
            ApplyControlResources(resources, this.m_pnlAuxiliaries, "m_pnlAuxiliaries");
            this.m_pnlAuxiliaries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // HeImportWizardDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.grbSettings);
            this.Controls.Add(this.m_tcImport);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "HeImportWizardDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.tltImportWizard.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.grbSettings.ResumeLayout(false);
            this.grbSettings.PerformLayout();
            this.pnlMainImportSettings.ResumeLayout(false);
            this.pnlMainImportSettings.PerformLayout();
            this.m_tbpIdbf.ResumeLayout(false);
            this.m_tbpIdbf.PerformLayout();
            this.m_pnlIdbf.ResumeLayout(false);
            this.m_pnlIdbf.PerformLayout();
            this.m_tbpArea.ResumeLayout(false);
            this.m_tbpArea.PerformLayout();
            this.pnlAreaMapping.ResumeLayout(false);
            this.pnlAreaMapping.PerformLayout();
            this.m_tbpNewtorkAndStructures.ResumeLayout(false);
            this.m_tbpNewtorkAndStructures.PerformLayout();
            this.pnlNetworkMapping.ResumeLayout(false);
            this.pnlNetworkMapping.PerformLayout();
            this.m_tcImport.ResumeLayout(false);
            this.m_tbpAuxiliaries.ResumeLayout(false);
            this.m_tbpAuxiliaries.PerformLayout();
            this.pnlAuxiliaryMapping.ResumeLayout(false);
            this.pnlAuxiliaryMapping.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
