/*
 * Collects the inputs for modifying rain rasters: a polygon layer and a point layer from the
 * current map, one string column from each, an input folder whose raster files decide which
 * scenario checkboxes can be used, and an output parent folder plus a new folder name. The
 * constructor binds both layer pickers to the default map, wires the folder text events, scans the
 * input folder once, and then fills both folders from the project's 2D workspace when a structure
 * is given. Every control change funnels into ValidateUserInput, which rebuilds the error marks
 * and enables OK only when every check passes. Callers read the choices through the public
 * properties once the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.DataTransferWizard.Wizard;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.HystemExtran7.Properties;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
    public partial class ModifyRainRasterDialog : StandardApplicationDialog
    {
        /// <summary>
        /// May be null, in which case both folder paths start empty.
        /// </summary>
        private readonly IFogStructure m_structure;
        /// <summary>
        /// Holds the error marks shown beside invalid controls; each validation pass clears them
        /// and sets them again from scratch.
        /// </summary>
        private readonly ErrorProvider m_errorProvider;

        public ModifyRainRasterDialog(IFogStructure structure)
        {
            InitializeComponent();
            DialogHelpCode = FogHelpCodes.ModifyGalmevikRainRaster;

            m_structure = structure;
            m_errorProvider = new ErrorProvider();
            // Both pickers list layers of the same map; the designer restricts one to point
            // geometry and the other to polygon geometry.
            layerSelectionControlReferencePoints.Map =
                layerSelectionControlPolygonLayer.Map = ApplicationContext.Current.DefaultMapContext.Map;

            folderPathControlInputDirectory.TextChanged += (sender, args) =>
            {
                OnInputDirectoryChanged();
            };
            folderPathControlOutputDirectory.TextChanged += (sender, args) =>
            {
                ValidateUserInput();
            };

            // Called explicitly so the checkbox enabled states and the OK button reflect the
            // initial, empty input folder before any path is assigned.
            OnInputDirectoryChanged();

            if (m_structure != null)
            {
                // The same workspace path is used as both the input folder and the output parent
                // folder.
                var areas = m_structure.Project.GetWorkspace2D();

                folderPathControlInputDirectory.Text =
                    folderPathControlOutputDirectory.Text =
                        areas;
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The OK button can only be clicked while ValidateUserInput has left it enabled, so
            // returning OK implies the last validation passed.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The `as` casts yield null when nothing is selected or the selection is not a feature
        /// layer; validation reports both cases.
        /// </summary>
        public IFeatureLayer PolygonLayer => layerSelectionControlPolygonLayer.SelectedLayer as IFeatureLayer;

        public IFeatureLayer ReferencePointLayer => layerSelectionControlReferencePoints.SelectedLayer as IFeatureLayer;

        /// <summary>
        /// SelectedValue is the field's Name rather than its alias, because FillColumnComboForLayer
        /// binds ValueMember to Value.
        /// </summary>
        public string PolygonLayerReferencePointField => cmbPolygonReferencePointColumn.SelectedValue as string;

        public string ReferencePointLayerNameField => cmbReferencePointIdColumn.SelectedValue as string;

        public string InputDirectoryPath => folderPathControlInputDirectory.Text;

        public string OutputDirectoryPath => folderPathControlOutputDirectory.Text;

        public string OutputDirectoryName => txtOutputDirectoryName.Text;

        /// <summary>
        /// A scenario counts only when its box is both enabled and checked, so a box left checked
        /// after switching to a folder that lacks its rasters is dropped. The result keeps the
        /// fixed order of the five checks and is empty when none qualify.
        /// </summary>
        public EScenario[] Scenarios
        {
            get
            {
                var selectedScenarios = new List<EScenario>();

                if (chkNotSiltedRare.Enabled && chkNotSiltedRare.Checked)
                {
                    selectedScenarios.Add(EScenario.UnverschlaemmtSelten);
                }
                if (chkNotSiltedExceptional.Enabled && chkNotSiltedExceptional.Checked)
                {
                    selectedScenarios.Add(EScenario.UnverschlaemmtAussergewoehnlich);
                }
                if (chkSiltedRare.Enabled && chkSiltedRare.Checked)
                {
                    selectedScenarios.Add(EScenario.VerschlaemmtSelten);
                }
                if (chkSiltedExceptional.Enabled && chkSiltedExceptional.Checked)
                {
                    selectedScenarios.Add(EScenario.VerschlaemmtAussergewoehnlich);
                }
                if (chkSiltedExtreme.Enabled && chkSiltedExtreme.Checked)
                {
                    selectedScenarios.Add(EScenario.VerschlaemmtExtrem);
                }

                return selectedScenarios.ToArray();
            }
        }

        private void layerSelectionControlPolygonLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // If the selection is not a feature layer, the column combo keeps its previous items,
            // but validation still flags the missing layer.
            var layer = layerSelectionControlPolygonLayer.SelectedLayer as IFeatureLayer;

            if (layer != null)
            {
                FillColumnComboForLayer(
                    cmbPolygonReferencePointColumn, layer
                );
            }

            ValidateUserInput();
        }

        private void layerSelectionControlReferencePoints_SelectedIndexChanged(object sender, EventArgs e)
        {
            var layer = layerSelectionControlReferencePoints.SelectedLayer as IFeatureLayer;

            if (layer != null)
            {
                FillColumnComboForLayer(
                    cmbReferencePointIdColumn, layer
                );
            }

            ValidateUserInput();
        }

        private void FillColumnComboForLayer(ComboBox combo, IFeatureLayer layer)
        {
            // Only string fields are offered, shown by alias and stored by name; a layer with no
            // string fields yields an empty list, leaving the column unset and flagged.
            IFeatureClass featureClass = layer.FeatureClass;

            var comboBoxItems = new List<ComboboxFieldItem>();
            for (int i = 0; i < featureClass.Fields.FieldCount; i++)
            {
                if (featureClass.Fields.Field[i].Type == esriFieldType.esriFieldTypeString)
                {
                    var item = new ComboboxFieldItem
                    {
                        DisplayName = featureClass.Fields.Field[i].AliasName,
                        Value = featureClass.Fields.Field[i].Name
                    };

                    comboBoxItems.Add(item);
                }
            }

            combo.DataSource = comboBoxItems;
            combo.DisplayMember = nameof(ComboboxFieldItem.DisplayName);
            combo.ValueMember = nameof(ComboboxFieldItem.Value);
        }

        private void OnInputDirectoryChanged()
        {
            var directory = folderPathControlInputDirectory.Text;

            // File names are stored lowercased; ContainsScenario looks up its generated names in
            // this set exactly as it builds them.
            var existingFileNames = new HashSet<string>();
            // A missing or empty path leaves the set empty, which disables every scenario
            // checkbox.
            if (Directory.Exists(directory))
            {
                var dirInfo = new DirectoryInfo(directory);
                foreach (var fileInfo in dirInfo.GetFiles())
                {
                    existingFileNames.Add(fileInfo.Name.ToLower());
                }
            }

            chkNotSiltedRare.Enabled = ContainsScenario(existingFileNames, EScenario.UnverschlaemmtSelten);
            chkNotSiltedExceptional.Enabled = ContainsScenario(existingFileNames, EScenario.UnverschlaemmtAussergewoehnlich);
            chkSiltedRare.Enabled = ContainsScenario(existingFileNames, EScenario.VerschlaemmtSelten);
            chkSiltedExceptional.Enabled = ContainsScenario(existingFileNames, EScenario.VerschlaemmtAussergewoehnlich);
            chkSiltedExtreme.Enabled = ContainsScenario(existingFileNames, EScenario.VerschlaemmtExtrem);

            ValidateUserInput();
        }

        private bool ContainsScenario(HashSet<string> fileNames, EScenario scenario)
        {
            // The prefix depends on both the scenario and the current input folder.
            var prefix = FlexibleRasterPrefixProvider.GetRasterPrefix(scenario, InputDirectoryPath);

            // A scenario needs all twelve durations from 5 to 60 in steps of five: i = 0 gives
            // "_05.tif" and i = 11 gives "_60.tif", with D2 padding single digits. The loop stops
            // at the first missing file.
            for (int i = 0; i < 12; i++)
            {
                var duration = (i + 1) * 5;

                var fileName = $"{prefix}_{duration:D2}.tif";
                if (!fileNames.Contains(fileName))
                {
                    return false;
                }
            }

            return true;
        }

        private bool ValidateUserInput()
        {
            var isValid = true;

            // Clearing first keeps marks from the previous pass from lingering on controls that
            // are now valid.
            m_errorProvider.Clear();

            // The checks do not short-circuit, so every problem gets its own mark in the same
            // pass.
            if (PolygonLayer == null)
            {
                isValid = false;
                m_errorProvider.SetError(
                    this.layerSelectionControlPolygonLayer, Resources.NO_POLYGON_LAYER_PROVIDED
                );
            }

            if (ReferencePointLayer == null)
            {
                isValid = false;
                m_errorProvider.SetError(
                    this.layerSelectionControlReferencePoints, Resources.NO_REFERENCE_POINT_LAYER_PROVIDED
                );
            }

            if (string.IsNullOrEmpty(PolygonLayerReferencePointField))
            {
                isValid = false;
                m_errorProvider.SetError(
                    this.cmbPolygonReferencePointColumn, Resources.COLUMN_IN_POLYGON_LAYER_NOT_PROVIDED
                );
            }

            if (string.IsNullOrEmpty(ReferencePointLayerNameField))
            {
                isValid = false;
                m_errorProvider.SetError(
                    this.cmbReferencePointIdColumn, Resources.COLUMN_IN_REFERENCE_POINT_LAYER_NOT_PROVIDED
                );
            }

            // Scenarios counts only enabled boxes, so this also fails when the input folder
            // supports no checked scenario.
            if (!Scenarios.Any())
            {
                isValid = false;
                m_errorProvider.SetError(
                    this.gbScenarios, Resources.NO_SCENARIO_PROVIDED
                );
            }

            if (!Directory.Exists(OutputDirectoryPath))
            {
                isValid = false;
                m_errorProvider.SetError(
                    this.folderPathControlOutputDirectory, Resources.PARENT_DIRECTORY_FOR_OUTPUT_DOES_NOT_EXIST
                );
            }

            // The else branch runs only for a non-empty name without invalid characters, and only
            // when the parent exists. For example, if the parent folder already contains a
            // subfolder named run1, entering run1 is rejected.
            if (string.IsNullOrEmpty(OutputDirectoryName) || !IsValidFilename(OutputDirectoryName))
            {
                isValid = false;
                m_errorProvider.SetError(
                    this.txtOutputDirectoryName, Resources.NO_NAME_FOR_OUTPUT_DIRECTORY_PROVIDED
                );
            }
            else if (Directory.Exists(OutputDirectoryPath) && Directory.Exists(Path.Combine(OutputDirectoryPath,OutputDirectoryName)))
            {
                isValid = false;
                m_errorProvider.SetError(
                    this.txtOutputDirectoryName, Resources.OUTPUT_DIRECTORY_ALREADY_EXISTS
                );
            }

            // The OK button's state always mirrors the outcome of the latest pass.
            btnOk.Enabled = isValid;

            return isValid;
        }

        private bool IsValidFilename(string fileName)
        {
            // The set comes from the platform's list of characters not allowed in file names; a
            // name containing any of them, such as '*' or '?', fails.
            var invalidChars = new HashSet<char>(Path.GetInvalidFileNameChars());

            return !fileName.Any(f => invalidChars.Contains(f));
        }

        /// <summary>
        /// The column combos, the name box and the scenario checkboxes only trigger a fresh
        /// validation pass.
        /// </summary>
        private void cmbPolygonReferencePointColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValidateUserInput();
        }

        private void cmbReferencePointIdColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            ValidateUserInput();
        }

        private void txtOutputDirectoryName_TextChanged(object sender, EventArgs e)
        {
            ValidateUserInput();
        }

        private void chkNotSiltedRare_CheckedChanged(object sender, EventArgs e)
        {
            ValidateUserInput();
        }

        private void chkNotSiltedExceptional_CheckedChanged(object sender, EventArgs e)
        {
            ValidateUserInput();
        }

        private void chkSiltedRare_CheckedChanged(object sender, EventArgs e)
        {
            ValidateUserInput();
        }

        private void chkSiltedExceptional_CheckedChanged(object sender, EventArgs e)
        {
            ValidateUserInput();
        }

        private void chkSiltedExtreme_CheckedChanged(object sender, EventArgs e)
        {
            ValidateUserInput();
        }


        /// <summary>
        /// Binding item for the column combos; DisplayMember and ValueMember refer to these
        /// properties through nameof, so renaming them keeps the binding in step.
        /// </summary>
        class ComboboxFieldItem
        {
            public string DisplayName { get; set; }
            public string Value { get; set; }
        }
    }
}
