using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Catchment.RunoffConcentration
{
    public class He7MinimumBoundRunoffConcentrationAssistantDialog : StandardApplicationDialog
    {
        #region Fields

        private readonly Interfaces.IFogStructure m_structure;
        private readonly GroupFiltering.He7GroupFilterStrategy m_groupFilterStrategy;

        private IContainer components;
        private FogNumericControl nmFlowVelocityOnSurface;
        private FogNumericControl nmFlowVelocityInPipe;
        protected Button btnOk;
        protected Button bttCancel;
        protected Button btnHelp;
        private Label lblFlowVelocitySurface;
        private Label lblFlowVelocityInPipe;
        private Label label2;
        private Label label3;
        private CheckBox chkVisualize;
        private GroupFiltering.Controls.He7GroupFilterControl cbGroup;
        private Label lblCalibrationFactor;
        private FogNumericControl numFactor;
        private Label label1;

        #endregion

        #region Properties

        public He7MinimumBoundRunoffConcentrationAssistant.He7MinimumBoundRunoffConcentrationParameters Parameters { get; set; }

        #endregion

        #region Constructors

        public He7MinimumBoundRunoffConcentrationAssistantDialog(Interfaces.IFogStructure structure)
        {
            Parameters = new He7MinimumBoundRunoffConcentrationAssistant.He7MinimumBoundRunoffConcentrationParameters();
            m_structure = structure;
            DialogHelpCode = Interfaces.FogHelpCodes.GeometricRunoffConcentrationAssistant;
            InitializeComponent();
            numFactor.Min = 0.0;
            numFactor.Max = 100;
            
            if (structure.Extension.FogApplication.IsInInternalMode)
            {
                chkVisualize.Visible = true;
            }
            m_groupFilterStrategy = new GroupFiltering.He7GroupFilterStrategy(structure)
            {
                Combobox = cbGroup
            };
        }

        #endregion

        #region Event handling

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            ApplyValuesFromControlsOnParameters();
            DialogResult = DialogResult.OK;
        }

        private void bttCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            ShowHelp();
        }

        private void He7MinimumBoundRunoffConcentrationAssistantDialog_Load(object sender, System.EventArgs e)
        {
            nmFlowVelocityOnSurface.Value = Parameters.FlowVelocityOnSurface;
            nmFlowVelocityInPipe.Value = Parameters.FlowVelicityInPipe;
            numFactor.Value = Parameters.CalibrationFactor;
            m_groupFilterStrategy.Initialize();
        }

        #endregion

        #region Private Methods

        private void ApplyValuesFromControlsOnParameters()
        {
            Parameters.FlowVelicityInPipe = nmFlowVelocityInPipe.DoubleValue;
            Parameters.FlowVelocityOnSurface = nmFlowVelocityOnSurface.DoubleValue;
            Parameters.CreateVisualizationLayers = chkVisualize.Checked;
            Parameters.CalibrationFactor = numFactor.DoubleValue;
            Parameters.Group = m_groupFilterStrategy.SelectedGroup;
        }

        #endregion
        #region Standard Code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7MinimumBoundRunoffConcentrationAssistantDialog));
            this.nmFlowVelocityOnSurface = new FOG.Common.FogNumericControl(this.components);
            this.nmFlowVelocityInPipe = new FOG.Common.FogNumericControl(this.components);
            this.btnOk = new System.Windows.Forms.Button();
            this.bttCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblFlowVelocitySurface = new System.Windows.Forms.Label();
            this.lblFlowVelocityInPipe = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkVisualize = new System.Windows.Forms.CheckBox();
            this.cbGroup = new FOG.Project.HystemExtran7.GroupFiltering.Controls.He7GroupFilterControl();
            this.lblCalibrationFactor = new System.Windows.Forms.Label();
            this.numFactor = new FOG.Common.FogNumericControl(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // nmFlowVelocityOnSurface
            // 
            resources.ApplyResources(this.nmFlowVelocityOnSurface, "nmFlowVelocityOnSurface");
            this.nmFlowVelocityOnSurface.Max = 100000D;
            this.nmFlowVelocityOnSurface.Min = -100000D;
            this.nmFlowVelocityOnSurface.Name = "nmFlowVelocityOnSurface";
            this.nmFlowVelocityOnSurface.Precision = -1;
            this.nmFlowVelocityOnSurface.Value = null;
            // 
            // nmFlowVelocityInPipe
            // 
            resources.ApplyResources(this.nmFlowVelocityInPipe, "nmFlowVelocityInPipe");
            this.nmFlowVelocityInPipe.Max = 100000D;
            this.nmFlowVelocityInPipe.Min = -100000D;
            this.nmFlowVelocityInPipe.Name = "nmFlowVelocityInPipe";
            this.nmFlowVelocityInPipe.Precision = -1;
            this.nmFlowVelocityInPipe.Value = null;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // bttCancel
            // 
            resources.ApplyResources(this.bttCancel, "bttCancel");
            this.bttCancel.CausesValidation = false;
            this.bttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttCancel.Name = "bttCancel";
            this.bttCancel.UseVisualStyleBackColor = true;
            this.bttCancel.Click += new System.EventHandler(this.bttCancel_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblFlowVelocitySurface
            // 
            resources.ApplyResources(this.lblFlowVelocitySurface, "lblFlowVelocitySurface");
            this.lblFlowVelocitySurface.Name = "lblFlowVelocitySurface";
            // 
            // lblFlowVelocityInPipe
            // 
            resources.ApplyResources(this.lblFlowVelocityInPipe, "lblFlowVelocityInPipe");
            this.lblFlowVelocityInPipe.Name = "lblFlowVelocityInPipe";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // chkVisualize
            // 
            resources.ApplyResources(this.chkVisualize, "chkVisualize");
            this.chkVisualize.Name = "chkVisualize";
            this.chkVisualize.UseVisualStyleBackColor = true;
            // 
            // cbGroup
            // 
            resources.ApplyResources(this.cbGroup, "cbGroup");
            this.cbGroup.AllowResizeDropDown = true;
            this.cbGroup.ControlSize = new System.Drawing.Size(121, 97);
            this.cbGroup.DropSize = new System.Drawing.Size(121, 106);
            this.cbGroup.GroupFilterCollection = null;
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.SupportsSelection = true;
            // 
            // lblCalibrationFactor
            // 
            resources.ApplyResources(this.lblCalibrationFactor, "lblCalibrationFactor");
            this.lblCalibrationFactor.Name = "lblCalibrationFactor";
            // 
            // numFactor
            // 
            resources.ApplyResources(this.numFactor, "numFactor");
            this.numFactor.Max = 100000D;
            this.numFactor.Min = -100000D;
            this.numFactor.Name = "numFactor";
            this.numFactor.Precision = 3;
            this.numFactor.Value = null;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // He7MinimumBoundRunoffConcentrationAssistantDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblCalibrationFactor);
            this.Controls.Add(this.numFactor);
            this.Controls.Add(this.cbGroup);
            this.Controls.Add(this.chkVisualize);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblFlowVelocityInPipe);
            this.Controls.Add(this.lblFlowVelocitySurface);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.bttCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.nmFlowVelocityInPipe);
            this.Controls.Add(this.nmFlowVelocityOnSurface);
            this.Name = "He7MinimumBoundRunoffConcentrationAssistantDialog";
            this.Load += new System.EventHandler(this.He7MinimumBoundRunoffConcentrationAssistantDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
