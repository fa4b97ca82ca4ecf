using System.ComponentModel;
using System.Windows.Forms;
using FOG.Common;
using FOG.Project.HystemExtran7.CommonControls;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing
{
    partial class LoadResultShapefileForm
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadResultShapefileForm));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.chkDrawOutline = new System.Windows.Forms.CheckBox();
            this.btnCreateColorRamp = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.cbColorRampAlgorithm = new System.Windows.Forms.ComboBox();
            this.cmbResult = new FOG.Project.HystemExtran7.CommonControls.Fog2DItemSelectionContol();
            this.label1 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.chkRasterMax = new System.Windows.Forms.CheckBox();
            this.chkRasterTimestep = new System.Windows.Forms.CheckBox();
            this.chkRasterInterpolation = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbRasterProperties = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numCellSize = new FOG.Common.FogNumericControl(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1.SuspendLayout();
            this.gbRasterProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkDrawOutline
            // 
            resources.ApplyResources(this.chkDrawOutline, "chkDrawOutline");
            this.chkDrawOutline.Name = "chkDrawOutline";
            this.chkDrawOutline.UseVisualStyleBackColor = true;
            // 
            // btnCreateColorRamp
            // 
            resources.ApplyResources(this.btnCreateColorRamp, "btnCreateColorRamp");
            this.btnCreateColorRamp.Name = "btnCreateColorRamp";
            this.btnCreateColorRamp.UseVisualStyleBackColor = true;
            this.btnCreateColorRamp.Click += new System.EventHandler(this.btnCreateColorRamp_Click);
            // 
            // btnReset
            // 
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // cbColorRampAlgorithm
            // 
            this.cbColorRampAlgorithm.FormattingEnabled = true;
            resources.ApplyResources(this.cbColorRampAlgorithm, "cbColorRampAlgorithm");
            this.cbColorRampAlgorithm.Name = "cbColorRampAlgorithm";
            // 
            // cmbResult
            // 
            this.cmbResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResult.FormattingEnabled = true;
            this.cmbResult.Ids = null;
            resources.ApplyResources(this.cmbResult, "cmbResult");
            this.cmbResult.Name = "cmbResult";
            this.cmbResult.NullValue = "<null>";
            this.cmbResult.Type = FOG.Project.HystemExtran7.CommonControls.ItemType.ResultItem;
            this.cmbResult.SelectedIndexChanged += new System.EventHandler(this.cmbResult_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // chkRasterMax
            // 
            resources.ApplyResources(this.chkRasterMax, "chkRasterMax");
            this.chkRasterMax.Name = "chkRasterMax";
            this.chkRasterMax.UseVisualStyleBackColor = true;
            this.chkRasterMax.CheckedChanged += new System.EventHandler(this.chkRasterMax_CheckedChanged);
            // 
            // chkRasterTimestep
            // 
            resources.ApplyResources(this.chkRasterTimestep, "chkRasterTimestep");
            this.chkRasterTimestep.Name = "chkRasterTimestep";
            this.chkRasterTimestep.UseVisualStyleBackColor = true;
            this.chkRasterTimestep.CheckedChanged += new System.EventHandler(this.chkRasterTimestep_CheckedChanged);
            // 
            // chkRasterInterpolation
            // 
            resources.ApplyResources(this.chkRasterInterpolation, "chkRasterInterpolation");
            this.chkRasterInterpolation.Name = "chkRasterInterpolation";
            this.chkRasterInterpolation.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.gbRasterProperties);
            this.groupBox1.Controls.Add(this.chkRasterMax);
            this.groupBox1.Controls.Add(this.chkRasterTimestep);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // gbRasterProperties
            // 
            this.gbRasterProperties.Controls.Add(this.label4);
            this.gbRasterProperties.Controls.Add(this.label3);
            this.gbRasterProperties.Controls.Add(this.chkRasterInterpolation);
            this.gbRasterProperties.Controls.Add(this.numCellSize);
            resources.ApplyResources(this.gbRasterProperties, "gbRasterProperties");
            this.gbRasterProperties.Name = "gbRasterProperties";
            this.gbRasterProperties.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numCellSize
            // 
            resources.ApplyResources(this.numCellSize, "numCellSize");
            this.numCellSize.Max = 100000d;
            this.numCellSize.Min = -100000d;
            this.numCellSize.Name = "numCellSize";
            this.numCellSize.Precision = -1;
            this.numCellSize.Value = null;
            this.numCellSize.TextChanged += new System.EventHandler(this.numCellSize_TextChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // LoadResultShapefileForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbResult);
            this.Controls.Add(this.cbColorRampAlgorithm);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnCreateColorRamp);
            this.Controls.Add(this.chkDrawOutline);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "LoadResultShapefileForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbRasterProperties.ResumeLayout(false);
            this.gbRasterProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components;
        private Button btnOk;
        private Button btnCancel; 
        private Panel panel1;
        private Button btnAdd;
        private Label label2;
        private CheckBox chkDrawOutline;
        private Button btnCreateColorRamp;
        private Button btnReset;
        private ComboBox cbColorRampAlgorithm;
        private Fog2DItemSelectionContol cmbResult;
        private Label label1; 
        private Button btnHelp;
        private CheckBox chkRasterMax;
        private CheckBox chkRasterTimestep;
        private CheckBox chkRasterInterpolation;
        private GroupBox groupBox1;
        private Label label3;
        private Label label4;
        private FogNumericControl numCellSize;
        private GroupBox gbRasterProperties;
        private ErrorProvider errorProvider1;
    }
}
