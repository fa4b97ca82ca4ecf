/*
 * Modal Windows Forms dialog that collects inlet-generation settings, either from the pipes of the
 * given structure or from a point layer picked in the current map. The constructor narrows the
 * numeric ranges, sets defaults and calls OnMethodChanged, which enables the group for the chosen
 * source and then runs OnLayerChanged to set the selection-only box and the OK button. Changes to
 * the radio button and the layer combo re-run the same logic. After OK, the caller reads Layer,
 * the two distances, FromPipes, ApplyOnSelectionOnly and SewerTypes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.DataTransferWizard.Wizard;
using ExtranData = Evdania.Extran.Data.DataObjectsEnums;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools.InletGenerator
{
    public class InletGeneratorForm : StandardApplicationDialog
    {
        private readonly IFogStructure m_structure;

        /// <summary>
        /// Inits the UI with the Reference layer specified.
        /// </summary>
        /// <param name="structure">The referencing structure.</param>
        public InletGeneratorForm(IFogStructure structure)
        {
            // Stored before any call that reads Layer, because Layer uses it whenever pipes are
            // the source.
            m_structure = structure;
            InitializeComponent();
            // The designer leaves Map null, so the layer combo is bound to the application's
            // default map here.
            cmbLayer.Map = ApplicationContext.Current.DefaultMapContext.Map;
            // These replace the designer range of -100000 to 100000 with 0.1 to 100, with defaults
            // of 30 between inlets and 5 from the pipe.
            numDistanceBetweenInlets.Min = 0.1;
            numDistanceBetweenInlets.Max = 100;
            numDistanceBetweenInlets.Value = 30;
            numDistanceFromPipe.Min = 0.1;
            numDistanceFromPipe.Max = 100;
            numDistanceFromPipe.Value = 5;
            // The designer checks rbFromPipes before it attaches the CheckedChanged handler, so
            // the initial enable state must be set explicitly here.
            OnMethodChanged();
            DialogHelpCode = FogHelpCodes.GenerateInlets;
        }

        /// <summary>
        /// Gets the referencing layer.
        /// </summary>
        public IFeatureLayer Layer
        {
            get
            {
                // In pipe mode the combo is ignored and the structure's "Pipe" entry supplies the
                // layer.
                if (FromPipes)
                    return m_structure["Pipe"].ESRIFeatureLayer;
                // The 'as' cast yields null when the selection is not a feature layer, and that
                // null disables OK.
                return cmbLayer.SelectedLayer as IFeatureLayer;
            }
        }

        /// <summary>
        /// Gets the distance between inlets.
        /// </summary>
        /// <value>The distance between inlets.</value>
        public double DistanceBetweenInlets => numDistanceBetweenInlets.DoubleValue;

        /// <summary>
        /// Gets the distance from pipes.
        /// </summary>
        public double DistanceFromPipes => numDistanceFromPipe.DoubleValue;

        /// <summary>
        /// Shall we apply action on the selection only ?
        /// </summary>
        public bool ApplyOnSelectionOnly => chkSelectionOnly.Checked;

        /// <summary>
        /// Generate inlets from pipes instead of a layer
        /// </summary>
        public bool FromPipes => rbFromPipes.Checked;

        /// <summary>
        /// Adds one enum value per checked box, in a fixed order, and returns an empty list when
        /// none is checked. With the designer defaults (combined and storm checked) the result is
        /// [SWPOI, SWREG].
        /// </summary>
        public List<ExtranData.HeSewerType> SewerTypes
        {
            get
            {
                var sewerTypes = new List<ExtranData.HeSewerType>();
                if(chkSewerTypeCombined.Checked)
                    sewerTypes.Add(ExtranData.HeSewerType.SWPOI);
                if(chkSewerTypeStorm.Checked)
                    sewerTypes.Add(ExtranData.HeSewerType.SWREG);
                if(chkSewerTypeSanitary.Checked)
                    sewerTypes.Add(ExtranData.HeSewerType.SWWST);
                return sewerTypes;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void cmbLayer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            OnLayerChanged();
        }

        private void rbFromPipes_CheckedChanged(object sender, System.EventArgs e)
        {
            OnMethodChanged();
        }

        private void OnLayerChanged()
        {
            // The box is enabled and checked together, only when the layer has selected features.
            // Otherwise it is cleared and disabled, so every layer change resets the user's
            // choice.
            chkSelectionOnly.Enabled = chkSelectionOnly.Checked = Layer != null && Layer.GetSelectedFeatureCount() != 0; 
            // OK needs a layer and, in pipe mode, at least one sewer type.
            btnOk.Enabled = Layer != null && (!FromPipes || SewerTypes.Any());
        }

        private void OnMethodChanged()
        {
            // Only one of the two source groups is usable at a time.
            gbFromPipes.Enabled = FromPipes;
            gbFromReferenceLayer.Enabled = !FromPipes;
            OnLayerChanged();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InletGeneratorForm));
            this.numDistanceBetweenInlets = new FOG.Common.FogNumericControl(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.chkSelectionOnly = new System.Windows.Forms.CheckBox();
            this.lblLayer = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.grpMethod = new System.Windows.Forms.GroupBox();
            this.rbFromReferenceLayer = new System.Windows.Forms.RadioButton();
            this.rbFromPipes = new System.Windows.Forms.RadioButton();
            this.gbFromPipes = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblDistanceBetweenInlets = new System.Windows.Forms.Label();
            this.numDistanceFromPipe = new FOG.Common.FogNumericControl(this.components);
            this.chkSewerTypeSanitary = new System.Windows.Forms.CheckBox();
            this.chkSewerTypeStorm = new System.Windows.Forms.CheckBox();
            this.chkSewerTypeCombined = new System.Windows.Forms.CheckBox();
            this.gbFromReferenceLayer = new System.Windows.Forms.GroupBox();
            this.cmbLayer = new FOG.Project.HystemExtran7.DataTransferWizard.Wizard.LayerSelectionControl();
            this.label2 = new System.Windows.Forms.Label();
            this.grpMethod.SuspendLayout();
            this.gbFromPipes.SuspendLayout();
            this.gbFromReferenceLayer.SuspendLayout();
            this.SuspendLayout();
            // 
            // numDistanceBetweenInlets
            // 
            resources.ApplyResources(this.numDistanceBetweenInlets, "numDistanceBetweenInlets");
            this.numDistanceBetweenInlets.Max = 100000D;
            this.numDistanceBetweenInlets.Min = -100000D;
            this.numDistanceBetweenInlets.Name = "numDistanceBetweenInlets";
            this.numDistanceBetweenInlets.Precision = 1;
            this.numDistanceBetweenInlets.Value = null;
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // chkSelectionOnly
            // 
            resources.ApplyResources(this.chkSelectionOnly, "chkSelectionOnly");
            this.chkSelectionOnly.Name = "chkSelectionOnly";
            this.chkSelectionOnly.UseVisualStyleBackColor = true;
            // 
            // lblLayer
            // 
            resources.ApplyResources(this.lblLayer, "lblLayer");
            this.lblLayer.Name = "lblLayer";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // grpMethod
            // 
            resources.ApplyResources(this.grpMethod, "grpMethod");
            this.grpMethod.Controls.Add(this.rbFromReferenceLayer);
            this.grpMethod.Controls.Add(this.rbFromPipes);
            this.grpMethod.Name = "grpMethod";
            this.grpMethod.TabStop = false;
            // 
            // rbFromReferenceLayer
            // 
            resources.ApplyResources(this.rbFromReferenceLayer, "rbFromReferenceLayer");
            this.rbFromReferenceLayer.Name = "rbFromReferenceLayer";
            this.rbFromReferenceLayer.TabStop = true;
            this.rbFromReferenceLayer.UseVisualStyleBackColor = true;
            // 
            // rbFromPipes
            // 
            resources.ApplyResources(this.rbFromPipes, "rbFromPipes");
            this.rbFromPipes.Checked = true;
            this.rbFromPipes.Name = "rbFromPipes";
            this.rbFromPipes.TabStop = true;
            this.rbFromPipes.UseVisualStyleBackColor = true;
            this.rbFromPipes.CheckedChanged += new System.EventHandler(this.rbFromPipes_CheckedChanged);
            // 
            // gbFromPipes
            // 
            resources.ApplyResources(this.gbFromPipes, "gbFromPipes");
            this.gbFromPipes.Controls.Add(this.label3);
            this.gbFromPipes.Controls.Add(this.lblDistanceBetweenInlets);
            this.gbFromPipes.Controls.Add(this.numDistanceFromPipe);
            this.gbFromPipes.Controls.Add(this.chkSewerTypeSanitary);
            this.gbFromPipes.Controls.Add(this.chkSewerTypeStorm);
            this.gbFromPipes.Controls.Add(this.chkSewerTypeCombined);
            this.gbFromPipes.Name = "gbFromPipes";
            this.gbFromPipes.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblDistanceBetweenInlets
            // 
            resources.ApplyResources(this.lblDistanceBetweenInlets, "lblDistanceBetweenInlets");
            this.lblDistanceBetweenInlets.Name = "lblDistanceBetweenInlets";
            // 
            // numDistanceFromPipe
            // 
            resources.ApplyResources(this.numDistanceFromPipe, "numDistanceFromPipe");
            this.numDistanceFromPipe.Max = 100000D;
            this.numDistanceFromPipe.Min = -100000D;
            this.numDistanceFromPipe.Name = "numDistanceFromPipe";
            this.numDistanceFromPipe.Precision = 1;
            this.numDistanceFromPipe.Value = null;
            // 
            // chkSewerTypeSanitary
            // 
            resources.ApplyResources(this.chkSewerTypeSanitary, "chkSewerTypeSanitary");
            this.chkSewerTypeSanitary.Name = "chkSewerTypeSanitary";
            this.chkSewerTypeSanitary.UseVisualStyleBackColor = true;
            // 
            // chkSewerTypeStorm
            // 
            resources.ApplyResources(this.chkSewerTypeStorm, "chkSewerTypeStorm");
            this.chkSewerTypeStorm.Checked = true;
            this.chkSewerTypeStorm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSewerTypeStorm.Name = "chkSewerTypeStorm";
            this.chkSewerTypeStorm.UseVisualStyleBackColor = true;
            // 
            // chkSewerTypeCombined
            // 
            resources.ApplyResources(this.chkSewerTypeCombined, "chkSewerTypeCombined");
            this.chkSewerTypeCombined.Checked = true;
            this.chkSewerTypeCombined.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSewerTypeCombined.Name = "chkSewerTypeCombined";
            this.chkSewerTypeCombined.UseVisualStyleBackColor = true;
            // 
            // gbFromReferenceLayer
            // 
            resources.ApplyResources(this.gbFromReferenceLayer, "gbFromReferenceLayer");
            this.gbFromReferenceLayer.Controls.Add(this.cmbLayer);
            this.gbFromReferenceLayer.Controls.Add(this.lblLayer);
            this.gbFromReferenceLayer.Name = "gbFromReferenceLayer";
            this.gbFromReferenceLayer.TabStop = false;
            // 
            // cmbLayer
            // 
            resources.ApplyResources(this.cmbLayer, "cmbLayer");
            this.cmbLayer.AllowResizeDropDown = true;
            this.cmbLayer.ControlSize = new System.Drawing.Size(1, 1);
            this.cmbLayer.DropSize = new System.Drawing.Size(177, 17);
            this.cmbLayer.GeometryType = ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint;
            this.cmbLayer.IncludeWorkspaceOption = false;
            this.cmbLayer.Map = null;
            this.cmbLayer.Name = "cmbLayer";
            this.cmbLayer.SelectedIndexChanged += new System.EventHandler(this.cmbLayer_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // InletGeneratorForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.gbFromReferenceLayer);
            this.Controls.Add(this.gbFromPipes);
            this.Controls.Add(this.grpMethod);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkSelectionOnly);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.numDistanceBetweenInlets);
            this.Name = "InletGeneratorForm";
            this.grpMethod.ResumeLayout(false);
            this.grpMethod.PerformLayout();
            this.gbFromPipes.ResumeLayout(false);
            this.gbFromPipes.PerformLayout();
            this.gbFromReferenceLayer.ResumeLayout(false);
            this.gbFromReferenceLayer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Holds the FogNumericControls created with it and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private FOG.Project.HystemExtran7.DataTransferWizard.Wizard.LayerSelectionControl cmbLayer;
        private FOG.Common.FogNumericControl numDistanceBetweenInlets;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.CheckBox chkSelectionOnly;
        private System.Windows.Forms.Label lblLayer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpMethod;
        private System.Windows.Forms.RadioButton rbFromReferenceLayer;
        private System.Windows.Forms.RadioButton rbFromPipes;
        private System.Windows.Forms.GroupBox gbFromPipes;
        private System.Windows.Forms.CheckBox chkSewerTypeCombined;
        private System.Windows.Forms.GroupBox gbFromReferenceLayer;
        private System.Windows.Forms.Label lblDistanceBetweenInlets;
        private FOG.Common.FogNumericControl numDistanceFromPipe;
        private System.Windows.Forms.CheckBox chkSewerTypeSanitary;
        private System.Windows.Forms.CheckBox chkSewerTypeStorm;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
    }
}
