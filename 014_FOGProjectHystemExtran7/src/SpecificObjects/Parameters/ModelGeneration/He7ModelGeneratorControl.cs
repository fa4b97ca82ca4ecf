/*
 * Provides a Windows Forms editor for a list of model generator parameter sets and starts model
 * generation for the selected set. A nested mediator owns the list buttons and the current item,
 * and a data-item mediator copies each bound text box, numeric control and check box to and from
 * that item. Every item change reported by the nested mediator reruns ValidateControl, which marks
 * faulty fields with an ErrorProvider and enables the generate button only when every check
 * passes. Structure must be set before the control loads, because validation, folder browsing and
 * generation all read the project workspace and its layers through it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq.Expressions;
using System.Windows.Forms;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Interfaces;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.FOG2DTools.ModelGeneration;
using FOG.Project.HystemExtran7.FOG2DTools.Utilities;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.SpecificObjects.Parameters;
using FOG.Project.Simulation;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.ModelGeneration
{
    using System.Data;
    using System.Drawing;
    using FOG;
    using FOG.Project;
    using FOG.Project.HystemExtran7;
    using FOG.Project.HystemExtran7.Properties;
    using FOG.Project.GUI;
    
    
    /// <summary>
    /// Control for editing model generator parameter sets and starting the model generation.
    /// </summary>
    internal class He7ModelGeneratorControl : FogParameterControl, IFogParameterControlHelpCode, IFogStructureAware
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Holds the list and binding mediators; its CurrentItem is the parameter set that
        /// validation and model generation read, and it calls back into ValidateControl whenever
        /// that item changes.
        /// </summary>
        private readonly He7ModelGeneratorControlMediator m_mediator = default;
        /// <summary>
        /// Shows the per-control error icons that ValidateControl sets; it is cleared at the start
        /// of each validation pass, so markers never outlive the values that caused them.
        /// </summary>
        private readonly ErrorProvider m_errorProvider = default;
        private System.Windows.Forms.ListBox lbItems;
        private System.Windows.Forms.Panel pnlListToolbar;
        private System.Windows.Forms.Button btnRename;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button buttonGenerateModel;
        private System.Windows.Forms.GroupBox groupBoxGeneral;
        private System.Windows.Forms.TextBox textBoxModelOutputName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelResolution;
        private System.Windows.Forms.Label labelSinkSmoothDepth;
        private System.Windows.Forms.Label labelDeletePeaksValue;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label14;
        private FogNumericControl numInterpolationSpacing;
        private FogNumericControl numGeneralizationDistanceCurbs;
        private FogNumericControl numGeneralizationDistance;
        private FogNumericControl numSuperbinSpacing;
        private FogNumericControl numTargetTriangleArea;
        private FogNumericControl numCurbUncertainty;
        private FogNumericControl numSmoothingStretch;
        private FogNumericControl numSmoothingLength;
        private FogNumericControl numSinkSmoothDepth;
        private FogNumericControl numDeletePeaksValue;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private FOGTextControl textBoxName;
        private System.Windows.Forms.ImageList imageList;
        private TabControl tabControl;
        private TabPage tabPreprocessing;
        private TabPage tabTriangulation;
        private TabPage tabPostprocessing;
        private Button btnBrowseElevation;
        private Label label15;
        private TextBox textBoxElevationDataDirectory;
        private ToolTip toolTip;
        private Button btnCopy;
        private TabPage tb2DObjects;
        private CheckBox chkControlSections;
        private CheckBox chkSpecialResolutionZones;
        private CheckBox checkBoxMeasures;
        private CheckBox checkBoxInlets;
        private CheckBox checkBox2DGroundtypeAreas;
        private CheckBox checkBoxBreaklines;
        private CheckBox checkBoxBuildings;
        private CheckBox chkHystem2D;
        private CheckBox chkBuildingsAsElevation;
        private Panel pnlBuildingsAsElevation;
        private FogNumericControl numSnapDistanceNodeEdge;
        private Label label2;
        private FogNumericControl numSnapDistanceNodeNode;
        private Label label1;
        private CheckBox chkBoundaryConditions;
        private TextBox txtComment;
        private Label label8;
        
        
        /// <summary>
        /// InitializeComponent must run first so that every control field exists before the
        /// mediators capture it. Each binding pairs a reader lambda, which copies an item property
        /// into the control, with a writer lambda, which copies the control back into the item.
        /// </summary>
        public He7ModelGeneratorControl(IFogStructure structure)
        {
            this.InitializeComponent();
            this.m_errorProvider = new ErrorProvider();
            this.m_mediator = new He7ModelGeneratorControlMediator(this);
            // The list mediator drives the add, delete, rename and copy buttons against the items
            // list box, and new names are asked for with the localized prompt text.
            this.m_mediator.ListMediator = new DatasetItemListMediator<IHe7ModelGeneratorParameters>
            {
                AddButton = this.btnAdd,
                DeleteButton = this.btnDelete,
                RenameButton = this.btnRename,
                CopyButton = this.btnCopy,
                ItemsList = this.lbItems,
                NameManipulationStrategy = new SimpleItemNameManipulationStrategy<IHe7ModelGeneratorParameters>()
                {
                    NewNameDialogText = Resources.INPUT_NEW_ITEM_NAME
                }
            };
            FogDataItemControlMediator<IHe7ModelGeneratorParameters> dataControlMediator = new FogDataItemControlMediator<IHe7ModelGeneratorParameters>();
            this.m_mediator.ItemControlsMediator = dataControlMediator;
            // textBoxName is set read-only and not editable in InitializeComponent, so in practice
            // this binding only displays the name.
            dataControlMediator.BindTextBoxToProperty(this.textBoxName, (textbox, item) => textbox.Text = item.Name, (textbox, item) => item.Name = textbox.Text);
            dataControlMediator.BindTextBoxToProperty(
                this.txtComment,
                (textbox, item) => textbox.Text = item.Comment,
                (textbox, item) => item.Comment = textbox.Text);
            dataControlMediator.BindTextBoxToProperty(this.textBoxModelOutputName, (textbox, item) => textbox.Text = item.ModelOutputName, (textbox, item) => item.ModelOutputName = textbox.Text);

            dataControlMediator.BindTextBoxToProperty(this.textBoxElevationDataDirectory, (textbox, item) => textbox.Text = item.ElevationDataDirectory, (textbox, item) => item.ElevationDataDirectory = textbox.Text);

            // Numeric controls hand back their value as an object, so the cast to double? lets an
            // empty control store null in the item, which ValidateRange later reports as out of
            // range.
            dataControlMediator.BindNumericControlToProperty(this.numSuperbinSpacing, (numericControl, item) => numericControl.Value = item.SuperbinSpacing, (numericControl, item) => item.SuperbinSpacing = (double?)numericControl.Value);
            dataControlMediator.BindNumericControlToProperty(this.numGeneralizationDistance, (numericControl, item) => numericControl.Value = item.GeneralizationDistance, (numericControl, item) => item.GeneralizationDistance = (double?)numericControl.Value);
            dataControlMediator.BindNumericControlToProperty(this.numGeneralizationDistanceCurbs, (numericControl, item) => numericControl.Value = item.GeneralizationDistanceCurbs, (numericControl, item) => item.GeneralizationDistanceCurbs = (double?)numericControl.Value);
            dataControlMediator.BindNumericControlToProperty(this.numSnapDistanceNodeNode, (numericControl, item) => numericControl.Value = item.SnapDistanceNodeNode, (numericControl, item) => item.SnapDistanceNodeNode = (double?)numericControl.Value);
            dataControlMediator.BindNumericControlToProperty(this.numSnapDistanceNodeEdge, (numericControl, item) => numericControl.Value = item.SnapDistanceNodeEdge, (numericControl, item) => item.SnapDistanceNodeEdge = (double?)numericControl.Value);
            dataControlMediator.BindNumericControlToProperty(this.numInterpolationSpacing, (numericControl, item) => numericControl.Value = item.InterpolationSpacing, (numericControl, item) => item.InterpolationSpacing = (double?)numericControl.Value);
            dataControlMediator.BindNumericControlToProperty(this.numTargetTriangleArea, (numericControl, item) => numericControl.Value = item.TargetTriangleArea, (numericControl, item) => item.TargetTriangleArea = (double?)numericControl.Value);
            dataControlMediator.BindNumericControlToProperty(this.numSmoothingLength, (numericControl, item) => numericControl.Value = item.SmoothingLength, (numericControl, item) => item.SmoothingLength = (double?)numericControl.Value);
            dataControlMediator.BindNumericControlToProperty(this.numSmoothingStretch, (numericControl, item) => numericControl.Value = item.SmoothingStretch, (numericControl, item) => item.SmoothingStretch = (double?)numericControl.Value);
            dataControlMediator.BindNumericControlToProperty(this.numCurbUncertainty, (numericControl, item) => numericControl.Value = item.CurbUncertainty, (numericControl, item) => item.CurbUncertainty = (double?)numericControl.Value);
            dataControlMediator.BindNumericControlToProperty(this.numDeletePeaksValue, (numericControl, item) => numericControl.Value = item.DeletePeaksValue, (numericControl, item) => item.DeletePeaksValue = (double?)numericControl.Value);
            dataControlMediator.BindNumericControlToProperty(this.numSinkSmoothDepth, (numericControl, item) => numericControl.Value = item.SinkSmoothDepth, (numericControl, item) => item.SinkSmoothDepth = (double?)numericControl.Value);

            // A null flag shows as unchecked for 2D runoff generation, while every other object
            // flag below shows as checked when null; the writer then stores the explicit check
            // state, so saving replaces the null.
            dataControlMediator.BindCheckBoxToProperty(this.chkHystem2D, (checkBox, item) => checkBox.Checked = item.Use2DRunoffGeneration.GetValueOrDefault(false), (checkBox, item) => item.Use2DRunoffGeneration = checkBox.Checked);
            dataControlMediator.BindCheckBoxToProperty(this.checkBoxBuildings, (checkBox, item) => checkBox.Checked = item.UseBuildings.GetValueOrDefault(true), (checkBox, item) => item.UseBuildings = checkBox.Checked);
            dataControlMediator.BindCheckBoxToProperty(this.chkBuildingsAsElevation, (checkBox, item) => checkBox.Checked = item.BuildingsAsElevation.GetValueOrDefault(true), (checkBox, item) => item.BuildingsAsElevation = checkBox.Checked);
            dataControlMediator.BindCheckBoxToProperty(this.checkBoxBreaklines, (checkBox, item) => checkBox.Checked = item.UseBreaklines.GetValueOrDefault(true), (checkBox, item) => item.UseBreaklines = checkBox.Checked);
            dataControlMediator.BindCheckBoxToProperty(this.checkBox2DGroundtypeAreas, (checkBox, item) => checkBox.Checked = item.UseGroundtypeAreas.GetValueOrDefault(true), (checkBox, item) => item.UseGroundtypeAreas = checkBox.Checked);
            dataControlMediator.BindCheckBoxToProperty(this.checkBoxInlets, (checkBox, item) => checkBox.Checked = item.UseInlets.GetValueOrDefault(true), (checkBox, item) => item.UseInlets = checkBox.Checked);
            dataControlMediator.BindCheckBoxToProperty(this.checkBoxMeasures, (checkBox, item) => checkBox.Checked = item.UseMeasures.GetValueOrDefault(true), (checkBox, item) => item.UseMeasures = checkBox.Checked);
            dataControlMediator.BindCheckBoxToProperty(this.chkSpecialResolutionZones, (checkBox, item) => checkBox.Checked = item.UseDetailedZones.GetValueOrDefault(true), (checkBox, item) => item.UseDetailedZones = checkBox.Checked);
            dataControlMediator.BindCheckBoxToProperty(this.chkControlSections, (checkBox, item) => checkBox.Checked = item.UseControlSections.GetValueOrDefault(true), (checkBox, item) => item.UseControlSections=checkBox.Checked);
            dataControlMediator.BindCheckBoxToProperty(this.chkBoundaryConditions, (checkBox, item) => checkBox.Checked = item.UseBoundaryConditions.GetValueOrDefault(true), (checkBox, item) => item.UseBoundaryConditions=checkBox.Checked);
        }
        
        /// <summary>
        /// Passes the default item id to the mediator before asking it to select, so the selection
        /// uses the current id and not an old one.
        /// </summary>
        protected override void SelectDefaultItem()
        {
            this.m_mediator.DefaultItemId = this.DefaultItemId;
            this.m_mediator.SelectDefaultItem();
        }
        
        /// <summary>
        /// Throws InvalidCastException if the parameter set handed to this control is not an
        /// IHe7ModelGeneratorParameterSet.
        /// </summary>
        private IFogUniqueIdRowProviderDataset<IHe7ModelGeneratorParameters> Dataset => ((IHe7ModelGeneratorParameterSet)this.ParameterSet).Dataset;

        /// <summary>
        /// The mediator is configured and initialized only after base.OnLoad, then the first
        /// validation and panel state are applied so the form opens with correct error markers and
        /// button state. Any failure is shown as an unknown error instead of escaping the load
        /// event.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                this.m_mediator.DefaultItemId = this.DefaultItemId;
                this.m_mediator.Dataset = this.Dataset;
                this.m_mediator.MaxIdLength = this.ParameterSet.MaxIdLength;
                this.m_mediator.Initialize();
                
                this.ValidateControl();
                this.UpdateUseBuildingsAsElevationCheckboxEnabledState();
            }
            catch (Exception ex)
            {
                this.ShowUnknownErrorMessage(ex);
            }
        }
        
        /// <summary>
        /// Generation runs only on a saved parameter set; the check below throws a validation
        /// exception that the first catch turns into a warning. Exceptions are split by type:
        /// validation and simulation failures become warnings, an aborted operation becomes an info
        /// message, and anything else is reported as an unknown error.
        /// </summary>
        private void buttonGenerateModel_Click(object sender, EventArgs e)
        {
            try
            {
                // A row in any state other than Unchanged holds edits that are not yet stored, so
                // generating from it could differ from the stored parameters.
                if (this.m_mediator.CurrentItem.Row.RowStatus != FogRowStatuses.Unchanged)
                {
                    throw new FogValidationException(Resources.SIMULATION_CANT_START_WITH_UNSAVED_PARAMETER_SET);
                }

                var modelGenerationManager = new ModelGenerationManager(this.Structure);

                modelGenerationManager.BuildModel(this.m_mediator.CurrentItem);
            }
            catch (FogValidationException validationException)
            {
                // A validation exception with an empty message is swallowed silently, so no empty
                // warning box appears.
                if (!string.IsNullOrEmpty(validationException.Message))
                {
                    this.ShowWarningMessage(validationException.Message);
                }
            }
            catch (FogSimulationException simulationException)
            {
                this.ShowWarningMessage(simulationException.Message);
            }
            catch (OperationAbortedException operationAbortedException)
            {
                this.ShowInfoMessage(operationAbortedException.Message);
            }
            catch (Exception ex)
            {
                this.ShowUnknownErrorMessage(ex);
            }
        }

        /// <summary>
        /// Setting a control's Text from code is announced to the item mediator here so the writer
        /// lambda copies the new value into the current item. The null-conditional skips the call
        /// while m_mediator is still null.
        /// </summary>
        private void OnControlUpdatedFromCode(Control control)
        {
            this.m_mediator?.ItemControlsMediator.OnControlUpdated(control);
        }
        
        /// <summary>
        /// The dialog opens at the project's 2D workspace; on cancel nothing changes. The chosen
        /// folder is stored as the full path the dialog returns.
        /// </summary>
        private void btnBrowseElevation_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog.SelectedPath = this.Structure.Project.GetWorkspace2D();
            if (this.folderBrowserDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            this.textBoxElevationDataDirectory.Text = this.folderBrowserDialog.SelectedPath;
            this.OnControlUpdatedFromCode(this.textBoxElevationDataDirectory);
        }

        /// <summary>
        /// Recomputes every error marker and the enabled state of the generate button from the
        /// current item. Later SetError calls on the same control replace earlier ones, so an
        /// invalid-character message hides a missing-directory message on the elevation box.
        /// </summary>
        private void ValidateControl()
        {
            this.m_errorProvider.Clear();

            // With no item selected there is nothing to check, and generation is blocked.
            if (this.m_mediator.CurrentItem == null)
            {
                this.buttonGenerateModel.Enabled = false;
                return;
            }

            var valid = true;
            var currentItem = this.m_mediator.CurrentItem;

            if (string.IsNullOrEmpty(currentItem.ElevationDataDirectory))
            {
                valid = false;
                this.m_errorProvider.SetError(this.textBoxElevationDataDirectory, String.Format(Resources.DIRECTORY_DOES_NOT_EXIST, ""));
            }
            else
            {
                // Relative paths are resolved against the 2D workspace; for example a workspace of
                // C:\ws and an entry of dem give C:\ws\dem, which must then exist.
                var directoryName = Path.IsPathRooted(currentItem.ElevationDataDirectory)
                                       ? currentItem.ElevationDataDirectory
                                       : Path.Combine(this.Structure.Project.GetWorkspace2D(), currentItem.ElevationDataDirectory);

                if (! Directory.Exists(directoryName))
                {
                    valid = false;
                    this.m_errorProvider.SetError(this.textBoxElevationDataDirectory, String.Format(Resources.DIRECTORY_DOES_NOT_EXIST, directoryName));
                }
            }

            if (string.IsNullOrEmpty(currentItem.ModelOutputName))
            {
                valid = false;
                this.m_errorProvider.SetError(this.textBoxModelOutputName, Resources.MODEL_NAME_MUST_BE_SPECIFIED);
            }

            var wrongCharacters = FileNameChecker.NotAllowed2dPathCharacters(currentItem.ElevationDataDirectory);
            if (wrongCharacters.Length > 0)
            {
                valid = false;
                this.m_errorProvider.SetError(this.textBoxElevationDataDirectory, Resources.PATH_NAME_CONTAINS_INVALID_CHARACTERS + " " + string.Join(", ", wrongCharacters));
            }

            wrongCharacters = FileNameChecker.NotAllowed2dNameCharacters(currentItem.ModelOutputName);
            if (wrongCharacters.Length > 0)
            {
                valid = false;
                this.m_errorProvider.SetError(this.textBoxModelOutputName, Resources.NAME_CONTAINS_INVALID_CHARACTERS + " " + string.Join(", ", wrongCharacters));
            }


            // The snap distance bound is the smallest of 5.0, the generalization distance and half
            // the interpolation spacing, with null values counted as 0. Example: generalization
            // distance 2 and interpolation spacing 1 give min(5, 2, 0.5) = 0.5; a null
            // generalization distance gives a bound of 0.
            const double maxSnapDistanceToCorrectClipping = 5.0;            
            var snapDistanceBound = maxSnapDistanceToCorrectClipping;
            snapDistanceBound = Math.Min(snapDistanceBound, currentItem.GeneralizationDistance.GetValueOrDefault());
            snapDistanceBound = Math.Min(snapDistanceBound, 0.5 * currentItem.InterpolationSpacing.GetValueOrDefault());

            // ValidateRange is written before && valid so that it runs for every field even after
            // an earlier failure; reversing the operands would short-circuit and skip the error
            // markers of later fields.
            valid = this.ValidateRange(this.numSuperbinSpacing, currentItem.SuperbinSpacing, 10.0, 1000.0) && valid;
            valid = this.ValidateRange(this.numGeneralizationDistance, currentItem.GeneralizationDistance, 0.0, 10.0) && valid;
            valid = this.ValidateRange(this.numGeneralizationDistanceCurbs, currentItem.GeneralizationDistanceCurbs, 0.0, 10.0) && valid;
            valid = this.ValidateRange(this.numInterpolationSpacing, currentItem.InterpolationSpacing, 0.1, 100.0) && valid;
            valid = this.ValidateRange(this.numTargetTriangleArea, currentItem.TargetTriangleArea, 0.1, 1000.0) && valid;
            valid = this.ValidateRange(this.numSmoothingLength, currentItem.SmoothingLength, 0.1, 100.0) && valid;
            valid = this.ValidateRange(this.numSmoothingStretch, currentItem.SmoothingStretch, 1.0, 10.0) && valid;
            valid = this.ValidateRange(this.numCurbUncertainty, currentItem.CurbUncertainty, 0.0, 10.0) && valid;
            valid = this.ValidateRange(this.numDeletePeaksValue, currentItem.DeletePeaksValue, 0.0, 100.0) && valid;
            valid = this.ValidateRange(this.numSinkSmoothDepth, currentItem.SinkSmoothDepth, 0.0, 10.0) && valid;

            // Special resolution zones can lower the bound further; the extra hint is attached
            // only when a zone value is strictly below the bound found so far.
            bool hasResolutionAreaMinimum = false;

            var minResolutionDueToResolutionAreasNullable = this.GetMinimumSnapDistanceDueToResolutionAreas();
            if(minResolutionDueToResolutionAreasNullable != null)
            {
                var minResolutionDueToResolutionAreas = minResolutionDueToResolutionAreasNullable.GetValueOrDefault();
                // Example: a bound of 0.5 and a zone with interpolation spacing 0.6 give 0.3,
                // which is below 0.5, so the bound becomes 0.3 and the snap distance errors
                // mention the zones.
                hasResolutionAreaMinimum = minResolutionDueToResolutionAreas < snapDistanceBound && minResolutionDueToResolutionAreasNullable.HasValue;
                snapDistanceBound = Math.Min(snapDistanceBound, minResolutionDueToResolutionAreas);
            }


            var additionalMessage = Resources.DUE_TO_SPECIAL_RESOLUTION_ZONE;
            
            // Both snap distances must lie between 0 and the derived bound, inclusive.
            valid = this.ValidateRange(this.numSnapDistanceNodeNode, currentItem.SnapDistanceNodeNode, 0, snapDistanceBound, hasResolutionAreaMinimum ? additionalMessage : null) && valid;
            valid = this.ValidateRange(this.numSnapDistanceNodeEdge, currentItem.SnapDistanceNodeEdge, 0, snapDistanceBound, hasResolutionAreaMinimum? additionalMessage : null)  && valid;

            this.buttonGenerateModel.Enabled = valid;
        }

        /// <summary>
        /// Fails when the value is null or outside the inclusive range [min, max], and then sets an
        /// error text naming the range, with an optional second line appended. It returns true
        /// without touching the ErrorProvider when the value is in range.
        /// </summary>
        private bool ValidateRange(Control control, double? value, double min, double max, string additionalMessage=null)
        {
            var valid = true;
            if ((value == null) || (value < min) || (value > max))
            {
                valid = false;
                var message = string.Format(Resources.VALUE_MUST_BE_IN_THE_RANGE, min, max);
                if(additionalMessage != null)
                {
                    message += Environment.NewLine;
                    message += additionalMessage;
                }

                this.m_errorProvider.SetError(control, message);                
            }

            return valid;
        }

        /// <summary>
        /// Identifies the help topic for the model generation parameters page.
        /// </summary>
        public FogHelpCodes HelpCode => FogHelpCodes.ParameterModelGeneration;
        
        /// <summary>
        /// Gets and sets the structure.
        /// </summary>
        public IFogStructure Structure { get; set; }

        /// <summary>
        /// Keeps the buildings-as-elevation option usable only while buildings are included.
        /// </summary>
        private void checkBoxBuildings_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateUseBuildingsAsElevationCheckboxEnabledState();
        }

        private void UpdateUseBuildingsAsElevationCheckboxEnabledState()
        {
            // Disabling the panel also disables chkBuildingsAsElevation inside it, but keeps that
            // box's Checked value and the bound item property.
            this.pnlBuildingsAsElevation.Enabled = this.checkBoxBuildings.Checked;
        }

        /// <summary>
        /// Reads the check box state on the form, not the stored item flag, so unsaved toggles
        /// already affect validation. Returns null when zones are switched off, when the layer is
        /// empty, or when no row holds either value; otherwise it returns the smallest value among
        /// half of each row's interpolation spacing and each row's generalization distance.
        /// </summary>
        private double? GetMinimumSnapDistanceDueToResolutionAreas()
        {
            if(!this.chkSpecialResolutionZones.Checked)
            {
                return null;
            }

            var resolutionAreas = this.Structure["SpecialResolutionZones"];

            if (resolutionAreas.IsEmpty)
            {
                return null;
            }
            
            // Double.MaxValue marks that no row value has been seen yet; it is turned into null
            // below.
            double result = Double.MaxValue;

            // The using block disposes the search cursor even if reading a row throws.
            using (var cursor = FOGCursor.MakeSearchCursor(resolutionAreas, null, true))
            {
                foreach (var row in cursor.Rows)
                {
                    double factor = 0.5;
                    // Example: a row with interpolation spacing 0.8 and generalization distance
                    // 0.3 gives 0.4 and 0.3, so the result drops to 0.3 unless another row is
                    // lower.
                    double? threshold = factor * resolutionAreas.GetNullableRowValue<double>(row, "InterpolationSpacing");
                    double? thresholdDueToLineGeneralization = resolutionAreas.GetNullableRowValue<double>(row, "GeneralizationDistance");

                    if(threshold != null)
                    {
                        result = Math.Min(result, threshold.Value);
                    }

                    if (thresholdDueToLineGeneralization != null)
                    {
                        result = Math.Min(result, thresholdDueToLineGeneralization.Value);
                    }
                }
            }

            if (result == Double.MaxValue)
            {
                return null;
            }
            return result;
        }
        #region [VS generated code]
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the image list, tooltip and numeric and
            // text controls created with it; the base class then releases the child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7ModelGeneratorControl));
            this.lbItems = new System.Windows.Forms.ListBox();
            this.pnlListToolbar = new System.Windows.Forms.Panel();
            this.btnCopy = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnRename = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.numInterpolationSpacing = new FOG.Common.FogNumericControl(this.components);
            this.numGeneralizationDistanceCurbs = new FOG.Common.FogNumericControl(this.components);
            this.numGeneralizationDistance = new FOG.Common.FogNumericControl(this.components);
            this.numSuperbinSpacing = new FOG.Common.FogNumericControl(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelResolution = new System.Windows.Forms.Label();
            this.numTargetTriangleArea = new FOG.Common.FogNumericControl(this.components);
            this.label14 = new System.Windows.Forms.Label();
            this.numSinkSmoothDepth = new FOG.Common.FogNumericControl(this.components);
            this.numDeletePeaksValue = new FOG.Common.FogNumericControl(this.components);
            this.numCurbUncertainty = new FOG.Common.FogNumericControl(this.components);
            this.numSmoothingStretch = new FOG.Common.FogNumericControl(this.components);
            this.numSmoothingLength = new FOG.Common.FogNumericControl(this.components);
            this.labelSinkSmoothDepth = new System.Windows.Forms.Label();
            this.labelDeletePeaksValue = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonGenerateModel = new System.Windows.Forms.Button();
            this.groupBoxGeneral = new System.Windows.Forms.GroupBox();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkHystem2D = new System.Windows.Forms.CheckBox();
            this.btnBrowseElevation = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxElevationDataDirectory = new System.Windows.Forms.TextBox();
            this.textBoxName = new FOG.Common.FOGTextControl(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxModelOutputName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tb2DObjects = new System.Windows.Forms.TabPage();
            this.chkBoundaryConditions = new System.Windows.Forms.CheckBox();
            this.pnlBuildingsAsElevation = new System.Windows.Forms.Panel();
            this.chkBuildingsAsElevation = new System.Windows.Forms.CheckBox();
            this.chkControlSections = new System.Windows.Forms.CheckBox();
            this.chkSpecialResolutionZones = new System.Windows.Forms.CheckBox();
            this.checkBoxMeasures = new System.Windows.Forms.CheckBox();
            this.checkBoxInlets = new System.Windows.Forms.CheckBox();
            this.checkBox2DGroundtypeAreas = new System.Windows.Forms.CheckBox();
            this.checkBoxBreaklines = new System.Windows.Forms.CheckBox();
            this.checkBoxBuildings = new System.Windows.Forms.CheckBox();
            this.tabPreprocessing = new System.Windows.Forms.TabPage();
            this.numSnapDistanceNodeEdge = new FOG.Common.FogNumericControl(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.numSnapDistanceNodeNode = new FOG.Common.FogNumericControl(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.tabTriangulation = new System.Windows.Forms.TabPage();
            this.tabPostprocessing = new System.Windows.Forms.TabPage();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlListToolbar.SuspendLayout();
            this.groupBoxGeneral.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tb2DObjects.SuspendLayout();
            this.pnlBuildingsAsElevation.SuspendLayout();
            this.tabPreprocessing.SuspendLayout();
            this.tabTriangulation.SuspendLayout();
            this.tabPostprocessing.SuspendLayout();
            this.SuspendLayout();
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
            // pnlListToolbar
            // 
            resources.ApplyResources(this.pnlListToolbar, "pnlListToolbar");
            this.pnlListToolbar.Controls.Add(this.btnCopy);
            this.pnlListToolbar.Controls.Add(this.btnRename);
            this.pnlListToolbar.Controls.Add(this.btnDelete);
            this.pnlListToolbar.Controls.Add(this.btnAdd);
            this.pnlListToolbar.Name = "pnlListToolbar";
            this.toolTip.SetToolTip(this.pnlListToolbar, resources.GetString("pnlListToolbar.ToolTip"));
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
            // numInterpolationSpacing
            // 
            resources.ApplyResources(this.numInterpolationSpacing, "numInterpolationSpacing");
            this.numInterpolationSpacing.Max = ((object)(1000000D));
            this.numInterpolationSpacing.Min = ((object)(-1000000D));
            this.numInterpolationSpacing.Name = "numInterpolationSpacing";
            this.numInterpolationSpacing.Precision = -1;
            this.toolTip.SetToolTip(this.numInterpolationSpacing, resources.GetString("numInterpolationSpacing.ToolTip"));
            this.numInterpolationSpacing.Value = null;
            // 
            // numGeneralizationDistanceCurbs
            // 
            resources.ApplyResources(this.numGeneralizationDistanceCurbs, "numGeneralizationDistanceCurbs");
            this.numGeneralizationDistanceCurbs.Max = ((object)(1000000D));
            this.numGeneralizationDistanceCurbs.Min = ((object)(-1000000D));
            this.numGeneralizationDistanceCurbs.Name = "numGeneralizationDistanceCurbs";
            this.numGeneralizationDistanceCurbs.Precision = -1;
            this.toolTip.SetToolTip(this.numGeneralizationDistanceCurbs, resources.GetString("numGeneralizationDistanceCurbs.ToolTip"));
            this.numGeneralizationDistanceCurbs.Value = null;
            // 
            // numGeneralizationDistance
            // 
            resources.ApplyResources(this.numGeneralizationDistance, "numGeneralizationDistance");
            this.numGeneralizationDistance.Max = ((object)(1000000D));
            this.numGeneralizationDistance.Min = ((object)(-1000000D));
            this.numGeneralizationDistance.Name = "numGeneralizationDistance";
            this.numGeneralizationDistance.Precision = -1;
            this.toolTip.SetToolTip(this.numGeneralizationDistance, resources.GetString("numGeneralizationDistance.ToolTip"));
            this.numGeneralizationDistance.Value = null;
            // 
            // numSuperbinSpacing
            // 
            resources.ApplyResources(this.numSuperbinSpacing, "numSuperbinSpacing");
            this.numSuperbinSpacing.Max = ((object)(1000000D));
            this.numSuperbinSpacing.Min = ((object)(-1000000D));
            this.numSuperbinSpacing.Name = "numSuperbinSpacing";
            this.numSuperbinSpacing.Precision = -1;
            this.toolTip.SetToolTip(this.numSuperbinSpacing, resources.GetString("numSuperbinSpacing.ToolTip"));
            this.numSuperbinSpacing.Value = null;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.toolTip.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            this.toolTip.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.toolTip.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
            // 
            // labelResolution
            // 
            resources.ApplyResources(this.labelResolution, "labelResolution");
            this.labelResolution.Name = "labelResolution";
            this.toolTip.SetToolTip(this.labelResolution, resources.GetString("labelResolution.ToolTip"));
            // 
            // numTargetTriangleArea
            // 
            resources.ApplyResources(this.numTargetTriangleArea, "numTargetTriangleArea");
            this.numTargetTriangleArea.Max = ((object)(1000000D));
            this.numTargetTriangleArea.Min = ((object)(-1000000D));
            this.numTargetTriangleArea.Name = "numTargetTriangleArea";
            this.numTargetTriangleArea.Precision = -1;
            this.toolTip.SetToolTip(this.numTargetTriangleArea, resources.GetString("numTargetTriangleArea.ToolTip"));
            this.numTargetTriangleArea.Value = null;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.toolTip.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
            // 
            // numSinkSmoothDepth
            // 
            resources.ApplyResources(this.numSinkSmoothDepth, "numSinkSmoothDepth");
            this.numSinkSmoothDepth.Max = ((object)(1000000D));
            this.numSinkSmoothDepth.Min = ((object)(-1000000D));
            this.numSinkSmoothDepth.Name = "numSinkSmoothDepth";
            this.numSinkSmoothDepth.Precision = -1;
            this.toolTip.SetToolTip(this.numSinkSmoothDepth, resources.GetString("numSinkSmoothDepth.ToolTip"));
            this.numSinkSmoothDepth.Value = null;
            // 
            // numDeletePeaksValue
            // 
            resources.ApplyResources(this.numDeletePeaksValue, "numDeletePeaksValue");
            this.numDeletePeaksValue.Max = ((object)(1000000D));
            this.numDeletePeaksValue.Min = ((object)(-1000000D));
            this.numDeletePeaksValue.Name = "numDeletePeaksValue";
            this.numDeletePeaksValue.Precision = -1;
            this.toolTip.SetToolTip(this.numDeletePeaksValue, resources.GetString("numDeletePeaksValue.ToolTip"));
            this.numDeletePeaksValue.Value = null;
            // 
            // numCurbUncertainty
            // 
            resources.ApplyResources(this.numCurbUncertainty, "numCurbUncertainty");
            this.numCurbUncertainty.Max = ((object)(1000000D));
            this.numCurbUncertainty.Min = ((object)(-1000000D));
            this.numCurbUncertainty.Name = "numCurbUncertainty";
            this.numCurbUncertainty.Precision = -1;
            this.toolTip.SetToolTip(this.numCurbUncertainty, resources.GetString("numCurbUncertainty.ToolTip"));
            this.numCurbUncertainty.Value = null;
            // 
            // numSmoothingStretch
            // 
            resources.ApplyResources(this.numSmoothingStretch, "numSmoothingStretch");
            this.numSmoothingStretch.Max = ((object)(1000000D));
            this.numSmoothingStretch.Min = ((object)(-1000000D));
            this.numSmoothingStretch.Name = "numSmoothingStretch";
            this.numSmoothingStretch.Precision = -1;
            this.toolTip.SetToolTip(this.numSmoothingStretch, resources.GetString("numSmoothingStretch.ToolTip"));
            this.numSmoothingStretch.Value = null;
            // 
            // numSmoothingLength
            // 
            resources.ApplyResources(this.numSmoothingLength, "numSmoothingLength");
            this.numSmoothingLength.Max = ((object)(1000000D));
            this.numSmoothingLength.Min = ((object)(-1000000D));
            this.numSmoothingLength.Name = "numSmoothingLength";
            this.numSmoothingLength.Precision = -1;
            this.toolTip.SetToolTip(this.numSmoothingLength, resources.GetString("numSmoothingLength.ToolTip"));
            this.numSmoothingLength.Value = null;
            // 
            // labelSinkSmoothDepth
            // 
            resources.ApplyResources(this.labelSinkSmoothDepth, "labelSinkSmoothDepth");
            this.labelSinkSmoothDepth.Name = "labelSinkSmoothDepth";
            this.toolTip.SetToolTip(this.labelSinkSmoothDepth, resources.GetString("labelSinkSmoothDepth.ToolTip"));
            // 
            // labelDeletePeaksValue
            // 
            resources.ApplyResources(this.labelDeletePeaksValue, "labelDeletePeaksValue");
            this.labelDeletePeaksValue.Name = "labelDeletePeaksValue";
            this.toolTip.SetToolTip(this.labelDeletePeaksValue, resources.GetString("labelDeletePeaksValue.ToolTip"));
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.toolTip.SetToolTip(this.label11, resources.GetString("label11.ToolTip"));
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.toolTip.SetToolTip(this.label10, resources.GetString("label10.ToolTip"));
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.toolTip.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
            // 
            // buttonGenerateModel
            // 
            resources.ApplyResources(this.buttonGenerateModel, "buttonGenerateModel");
            this.buttonGenerateModel.Name = "buttonGenerateModel";
            this.toolTip.SetToolTip(this.buttonGenerateModel, resources.GetString("buttonGenerateModel.ToolTip"));
            this.buttonGenerateModel.UseVisualStyleBackColor = true;
            this.buttonGenerateModel.Click += new System.EventHandler(this.buttonGenerateModel_Click);
            // 
            // groupBoxGeneral
            // 
            resources.ApplyResources(this.groupBoxGeneral, "groupBoxGeneral");
            this.groupBoxGeneral.Controls.Add(this.txtComment);
            this.groupBoxGeneral.Controls.Add(this.label8);
            this.groupBoxGeneral.Controls.Add(this.chkHystem2D);
            this.groupBoxGeneral.Controls.Add(this.btnBrowseElevation);
            this.groupBoxGeneral.Controls.Add(this.label15);
            this.groupBoxGeneral.Controls.Add(this.textBoxElevationDataDirectory);
            this.groupBoxGeneral.Controls.Add(this.textBoxName);
            this.groupBoxGeneral.Controls.Add(this.label4);
            this.groupBoxGeneral.Controls.Add(this.buttonGenerateModel);
            this.groupBoxGeneral.Controls.Add(this.textBoxModelOutputName);
            this.groupBoxGeneral.Controls.Add(this.label3);
            this.groupBoxGeneral.Name = "groupBoxGeneral";
            this.groupBoxGeneral.TabStop = false;
            this.toolTip.SetToolTip(this.groupBoxGeneral, resources.GetString("groupBoxGeneral.ToolTip"));
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            resources.ApplyResources(this.txtComment, "txtComment");
            this.txtComment.Name = "txtComment";
            this.toolTip.SetToolTip(this.txtComment, resources.GetString("txtComment.ToolTip"));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.toolTip.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
            // 
            // chkHystem2D
            // 
            resources.ApplyResources(this.chkHystem2D, "chkHystem2D");
            this.chkHystem2D.Name = "chkHystem2D";
            this.toolTip.SetToolTip(this.chkHystem2D, resources.GetString("chkHystem2D.ToolTip"));
            this.chkHystem2D.UseVisualStyleBackColor = true;
            // 
            // btnBrowseElevation
            // 
            resources.ApplyResources(this.btnBrowseElevation, "btnBrowseElevation");
            this.btnBrowseElevation.Name = "btnBrowseElevation";
            this.toolTip.SetToolTip(this.btnBrowseElevation, resources.GetString("btnBrowseElevation.ToolTip"));
            this.btnBrowseElevation.UseVisualStyleBackColor = true;
            this.btnBrowseElevation.Click += new System.EventHandler(this.btnBrowseElevation_Click);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            this.toolTip.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
            // 
            // textBoxElevationDataDirectory
            // 
            resources.ApplyResources(this.textBoxElevationDataDirectory, "textBoxElevationDataDirectory");
            this.textBoxElevationDataDirectory.Name = "textBoxElevationDataDirectory";
            this.toolTip.SetToolTip(this.textBoxElevationDataDirectory, resources.GetString("textBoxElevationDataDirectory.ToolTip"));
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Editable = false;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.ReadOnly = true;
            this.toolTip.SetToolTip(this.textBoxName, resources.GetString("textBoxName.ToolTip"));
            this.textBoxName.Value = "";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // textBoxModelOutputName
            // 
            resources.ApplyResources(this.textBoxModelOutputName, "textBoxModelOutputName");
            this.textBoxModelOutputName.Name = "textBoxModelOutputName";
            this.toolTip.SetToolTip(this.textBoxModelOutputName, resources.GetString("textBoxModelOutputName.ToolTip"));
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.toolTip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
            // 
            // folderBrowserDialog
            // 
            resources.ApplyResources(this.folderBrowserDialog, "folderBrowserDialog");
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Controls.Add(this.tb2DObjects);
            this.tabControl.Controls.Add(this.tabPreprocessing);
            this.tabControl.Controls.Add(this.tabTriangulation);
            this.tabControl.Controls.Add(this.tabPostprocessing);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.toolTip.SetToolTip(this.tabControl, resources.GetString("tabControl.ToolTip"));
            // 
            // tb2DObjects
            // 
            resources.ApplyResources(this.tb2DObjects, "tb2DObjects");
            this.tb2DObjects.Controls.Add(this.chkBoundaryConditions);
            this.tb2DObjects.Controls.Add(this.pnlBuildingsAsElevation);
            this.tb2DObjects.Controls.Add(this.chkControlSections);
            this.tb2DObjects.Controls.Add(this.chkSpecialResolutionZones);
            this.tb2DObjects.Controls.Add(this.checkBoxMeasures);
            this.tb2DObjects.Controls.Add(this.checkBoxInlets);
            this.tb2DObjects.Controls.Add(this.checkBox2DGroundtypeAreas);
            this.tb2DObjects.Controls.Add(this.checkBoxBreaklines);
            this.tb2DObjects.Controls.Add(this.checkBoxBuildings);
            this.tb2DObjects.Name = "tb2DObjects";
            this.toolTip.SetToolTip(this.tb2DObjects, resources.GetString("tb2DObjects.ToolTip"));
            this.tb2DObjects.UseVisualStyleBackColor = true;
            // 
            // chkBoundaryConditions
            // 
            resources.ApplyResources(this.chkBoundaryConditions, "chkBoundaryConditions");
            this.chkBoundaryConditions.Checked = true;
            this.chkBoundaryConditions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoundaryConditions.Name = "chkBoundaryConditions";
            this.toolTip.SetToolTip(this.chkBoundaryConditions, resources.GetString("chkBoundaryConditions.ToolTip"));
            this.chkBoundaryConditions.UseVisualStyleBackColor = true;
            // 
            // pnlBuildingsAsElevation
            // 
            resources.ApplyResources(this.pnlBuildingsAsElevation, "pnlBuildingsAsElevation");
            this.pnlBuildingsAsElevation.Controls.Add(this.chkBuildingsAsElevation);
            this.pnlBuildingsAsElevation.Name = "pnlBuildingsAsElevation";
            this.toolTip.SetToolTip(this.pnlBuildingsAsElevation, resources.GetString("pnlBuildingsAsElevation.ToolTip"));
            // 
            // chkBuildingsAsElevation
            // 
            resources.ApplyResources(this.chkBuildingsAsElevation, "chkBuildingsAsElevation");
            this.chkBuildingsAsElevation.Checked = true;
            this.chkBuildingsAsElevation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBuildingsAsElevation.Name = "chkBuildingsAsElevation";
            this.toolTip.SetToolTip(this.chkBuildingsAsElevation, resources.GetString("chkBuildingsAsElevation.ToolTip"));
            this.chkBuildingsAsElevation.UseVisualStyleBackColor = true;
            // 
            // chkControlSections
            // 
            resources.ApplyResources(this.chkControlSections, "chkControlSections");
            this.chkControlSections.Checked = true;
            this.chkControlSections.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkControlSections.Name = "chkControlSections";
            this.toolTip.SetToolTip(this.chkControlSections, resources.GetString("chkControlSections.ToolTip"));
            this.chkControlSections.UseVisualStyleBackColor = true;
            // 
            // chkSpecialResolutionZones
            // 
            resources.ApplyResources(this.chkSpecialResolutionZones, "chkSpecialResolutionZones");
            this.chkSpecialResolutionZones.Checked = true;
            this.chkSpecialResolutionZones.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSpecialResolutionZones.Name = "chkSpecialResolutionZones";
            this.toolTip.SetToolTip(this.chkSpecialResolutionZones, resources.GetString("chkSpecialResolutionZones.ToolTip"));
            this.chkSpecialResolutionZones.UseVisualStyleBackColor = true;
            // 
            // checkBoxMeasures
            // 
            resources.ApplyResources(this.checkBoxMeasures, "checkBoxMeasures");
            this.checkBoxMeasures.Checked = true;
            this.checkBoxMeasures.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMeasures.Name = "checkBoxMeasures";
            this.toolTip.SetToolTip(this.checkBoxMeasures, resources.GetString("checkBoxMeasures.ToolTip"));
            this.checkBoxMeasures.UseVisualStyleBackColor = true;
            // 
            // checkBoxInlets
            // 
            resources.ApplyResources(this.checkBoxInlets, "checkBoxInlets");
            this.checkBoxInlets.Checked = true;
            this.checkBoxInlets.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxInlets.Name = "checkBoxInlets";
            this.toolTip.SetToolTip(this.checkBoxInlets, resources.GetString("checkBoxInlets.ToolTip"));
            this.checkBoxInlets.UseVisualStyleBackColor = true;
            // 
            // checkBox2DGroundtypeAreas
            // 
            resources.ApplyResources(this.checkBox2DGroundtypeAreas, "checkBox2DGroundtypeAreas");
            this.checkBox2DGroundtypeAreas.Checked = true;
            this.checkBox2DGroundtypeAreas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox2DGroundtypeAreas.Name = "checkBox2DGroundtypeAreas";
            this.toolTip.SetToolTip(this.checkBox2DGroundtypeAreas, resources.GetString("checkBox2DGroundtypeAreas.ToolTip"));
            this.checkBox2DGroundtypeAreas.UseVisualStyleBackColor = true;
            // 
            // checkBoxBreaklines
            // 
            resources.ApplyResources(this.checkBoxBreaklines, "checkBoxBreaklines");
            this.checkBoxBreaklines.Checked = true;
            this.checkBoxBreaklines.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBreaklines.Name = "checkBoxBreaklines";
            this.toolTip.SetToolTip(this.checkBoxBreaklines, resources.GetString("checkBoxBreaklines.ToolTip"));
            this.checkBoxBreaklines.UseVisualStyleBackColor = true;
            // 
            // checkBoxBuildings
            // 
            resources.ApplyResources(this.checkBoxBuildings, "checkBoxBuildings");
            this.checkBoxBuildings.Checked = true;
            this.checkBoxBuildings.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxBuildings.Name = "checkBoxBuildings";
            this.toolTip.SetToolTip(this.checkBoxBuildings, resources.GetString("checkBoxBuildings.ToolTip"));
            this.checkBoxBuildings.UseVisualStyleBackColor = true;
            this.checkBoxBuildings.CheckedChanged += new System.EventHandler(this.checkBoxBuildings_CheckedChanged);
            // 
            // tabPreprocessing
            // 
            resources.ApplyResources(this.tabPreprocessing, "tabPreprocessing");
            this.tabPreprocessing.Controls.Add(this.numSnapDistanceNodeEdge);
            this.tabPreprocessing.Controls.Add(this.label2);
            this.tabPreprocessing.Controls.Add(this.numSnapDistanceNodeNode);
            this.tabPreprocessing.Controls.Add(this.label1);
            this.tabPreprocessing.Controls.Add(this.numInterpolationSpacing);
            this.tabPreprocessing.Controls.Add(this.labelResolution);
            this.tabPreprocessing.Controls.Add(this.numGeneralizationDistanceCurbs);
            this.tabPreprocessing.Controls.Add(this.label5);
            this.tabPreprocessing.Controls.Add(this.numGeneralizationDistance);
            this.tabPreprocessing.Controls.Add(this.label6);
            this.tabPreprocessing.Controls.Add(this.numSuperbinSpacing);
            this.tabPreprocessing.Controls.Add(this.label7);
            this.tabPreprocessing.Name = "tabPreprocessing";
            this.toolTip.SetToolTip(this.tabPreprocessing, resources.GetString("tabPreprocessing.ToolTip"));
            this.tabPreprocessing.UseVisualStyleBackColor = true;
            // 
            // numSnapDistanceNodeEdge
            // 
            resources.ApplyResources(this.numSnapDistanceNodeEdge, "numSnapDistanceNodeEdge");
            this.numSnapDistanceNodeEdge.Max = ((object)(1000000D));
            this.numSnapDistanceNodeEdge.Min = ((object)(-1000000D));
            this.numSnapDistanceNodeEdge.Name = "numSnapDistanceNodeEdge";
            this.numSnapDistanceNodeEdge.Precision = -1;
            this.toolTip.SetToolTip(this.numSnapDistanceNodeEdge, resources.GetString("numSnapDistanceNodeEdge.ToolTip"));
            this.numSnapDistanceNodeEdge.Value = null;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
            // 
            // numSnapDistanceNodeNode
            // 
            resources.ApplyResources(this.numSnapDistanceNodeNode, "numSnapDistanceNodeNode");
            this.numSnapDistanceNodeNode.Max = ((object)(1000000D));
            this.numSnapDistanceNodeNode.Min = ((object)(-1000000D));
            this.numSnapDistanceNodeNode.Name = "numSnapDistanceNodeNode";
            this.numSnapDistanceNodeNode.Precision = -1;
            this.toolTip.SetToolTip(this.numSnapDistanceNodeNode, resources.GetString("numSnapDistanceNodeNode.ToolTip"));
            this.numSnapDistanceNodeNode.Value = null;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // tabTriangulation
            // 
            resources.ApplyResources(this.tabTriangulation, "tabTriangulation");
            this.tabTriangulation.Controls.Add(this.numTargetTriangleArea);
            this.tabTriangulation.Controls.Add(this.label14);
            this.tabTriangulation.Name = "tabTriangulation";
            this.toolTip.SetToolTip(this.tabTriangulation, resources.GetString("tabTriangulation.ToolTip"));
            this.tabTriangulation.UseVisualStyleBackColor = true;
            // 
            // tabPostprocessing
            // 
            resources.ApplyResources(this.tabPostprocessing, "tabPostprocessing");
            this.tabPostprocessing.Controls.Add(this.numSinkSmoothDepth);
            this.tabPostprocessing.Controls.Add(this.label9);
            this.tabPostprocessing.Controls.Add(this.numDeletePeaksValue);
            this.tabPostprocessing.Controls.Add(this.label10);
            this.tabPostprocessing.Controls.Add(this.numCurbUncertainty);
            this.tabPostprocessing.Controls.Add(this.label11);
            this.tabPostprocessing.Controls.Add(this.numSmoothingStretch);
            this.tabPostprocessing.Controls.Add(this.labelDeletePeaksValue);
            this.tabPostprocessing.Controls.Add(this.numSmoothingLength);
            this.tabPostprocessing.Controls.Add(this.labelSinkSmoothDepth);
            this.tabPostprocessing.Name = "tabPostprocessing";
            this.toolTip.SetToolTip(this.tabPostprocessing, resources.GetString("tabPostprocessing.ToolTip"));
            this.tabPostprocessing.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.groupBoxGeneral);
            this.Controls.Add(this.pnlListToolbar);
            this.Controls.Add(this.lbItems);
            this.Name = "He7ModelGeneratorControl";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.pnlListToolbar.ResumeLayout(false);
            this.groupBoxGeneral.ResumeLayout(false);
            this.groupBoxGeneral.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tb2DObjects.ResumeLayout(false);
            this.tb2DObjects.PerformLayout();
            this.pnlBuildingsAsElevation.ResumeLayout(false);
            this.pnlBuildingsAsElevation.PerformLayout();
            this.tabPreprocessing.ResumeLayout(false);
            this.tabPreprocessing.PerformLayout();
            this.tabTriangulation.ResumeLayout(false);
            this.tabTriangulation.PerformLayout();
            this.tabPostprocessing.ResumeLayout(false);
            this.tabPostprocessing.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
        /// <summary>
        /// Links list selection and item edits back to the parent control, so that each change
        /// notification is followed by a full revalidation.
        /// </summary>
        private class He7ModelGeneratorControlMediator : FogParametersListToControlMediator<IHe7ModelGeneratorParameters>
        {
            /// <summary>
            /// The owning control, whose ValidateControl is called after every item notification.
            /// </summary>
            private readonly He7ModelGeneratorControl m_parent;

            public He7ModelGeneratorControlMediator(He7ModelGeneratorControl parent)
            {
                this.m_parent = parent;
            }

            protected override void OnItemPropertyChanged(object sender, EventArgs e)
            {
                // The base handler runs first so the item already carries the new value when
                // validation reads it.
                base.OnItemPropertyChanged(sender, e);
                this.m_parent.ValidateControl();
            }

            protected override void OnItemChanged(object sender, EventArgs e)
            {
                // Revalidating after the base handler lets the error markers and the generate
                // button follow the item now held as CurrentItem.
                base.OnItemChanged(sender, e);
                this.m_parent.ValidateControl();
            }

        }
    }
}
