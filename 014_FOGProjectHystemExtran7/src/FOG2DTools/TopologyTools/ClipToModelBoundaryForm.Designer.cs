namespace FOG.Project.HystemExtran7.FOG2DTools.TopologyTools
{
    partial class ClipToModelBoundaryForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClipToModelBoundaryForm));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.numDistance = new FOG.Common.FogNumericControl(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.grpBoxLayers = new System.Windows.Forms.GroupBox();
            this.chkSpecialResolutionZones = new System.Windows.Forms.CheckBox();
            this.chkMeasures = new System.Windows.Forms.CheckBox();
            this.chkBuildings = new System.Windows.Forms.CheckBox();
            this.chkGroundclassAreas = new System.Windows.Forms.CheckBox();
            this.chkBreaklines = new System.Windows.Forms.CheckBox();
            this.chkInlets = new System.Windows.Forms.CheckBox();
            this.chkExplode = new System.Windows.Forms.CheckBox();
            this.chkDistance = new System.Windows.Forms.CheckBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.groupBoxClipLayer = new System.Windows.Forms.GroupBox();
            this.rbtSpecialResolutionZone = new System.Windows.Forms.RadioButton();
            this.rbtModelBoundary = new System.Windows.Forms.RadioButton();
            this.grpBoxLayers.SuspendLayout();
            this.groupBoxClipLayer.SuspendLayout();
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
            // numDistance
            // 
            resources.ApplyResources(this.numDistance, "numDistance");
            this.numDistance.Max = 1000000D;
            this.numDistance.Min = -1000000D;
            this.numDistance.Name = "numDistance";
            this.numDistance.Precision = -1;
            this.numDistance.Value = null;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // grpBoxLayers
            // 
            resources.ApplyResources(this.grpBoxLayers, "grpBoxLayers");
            this.grpBoxLayers.Controls.Add(this.chkSpecialResolutionZones);
            this.grpBoxLayers.Controls.Add(this.chkMeasures);
            this.grpBoxLayers.Controls.Add(this.chkBuildings);
            this.grpBoxLayers.Controls.Add(this.chkGroundclassAreas);
            this.grpBoxLayers.Controls.Add(this.chkBreaklines);
            this.grpBoxLayers.Controls.Add(this.chkInlets);
            this.grpBoxLayers.Name = "grpBoxLayers";
            this.grpBoxLayers.TabStop = false;
            // 
            // chkSpecialResolutionZones
            // 
            resources.ApplyResources(this.chkSpecialResolutionZones, "chkSpecialResolutionZones");
            this.chkSpecialResolutionZones.Name = "chkSpecialResolutionZones";
            this.chkSpecialResolutionZones.UseVisualStyleBackColor = true;
            // 
            // chkMeasures
            // 
            resources.ApplyResources(this.chkMeasures, "chkMeasures");
            this.chkMeasures.Name = "chkMeasures";
            this.chkMeasures.UseVisualStyleBackColor = true;
            // 
            // chkBuildings
            // 
            resources.ApplyResources(this.chkBuildings, "chkBuildings");
            this.chkBuildings.Name = "chkBuildings";
            this.chkBuildings.UseVisualStyleBackColor = true;
            // 
            // chkGroundclassAreas
            // 
            resources.ApplyResources(this.chkGroundclassAreas, "chkGroundclassAreas");
            this.chkGroundclassAreas.Name = "chkGroundclassAreas";
            this.chkGroundclassAreas.UseVisualStyleBackColor = true;
            // 
            // chkBreaklines
            // 
            resources.ApplyResources(this.chkBreaklines, "chkBreaklines");
            this.chkBreaklines.Name = "chkBreaklines";
            this.chkBreaklines.UseVisualStyleBackColor = true;
            // 
            // chkInlets
            // 
            resources.ApplyResources(this.chkInlets, "chkInlets");
            this.chkInlets.Name = "chkInlets";
            this.chkInlets.UseVisualStyleBackColor = true;
            // 
            // chkExplode
            // 
            resources.ApplyResources(this.chkExplode, "chkExplode");
            this.chkExplode.Checked = true;
            this.chkExplode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExplode.Name = "chkExplode";
            this.chkExplode.UseVisualStyleBackColor = true;
            // 
            // chkDistance
            // 
            resources.ApplyResources(this.chkDistance, "chkDistance");
            this.chkDistance.Checked = true;
            this.chkDistance.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDistance.Name = "chkDistance";
            this.chkDistance.UseVisualStyleBackColor = true;
            this.chkDistance.CheckedChanged += new System.EventHandler(this.chkDistance_CheckedChanged);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // groupBoxClipLayer
            // 
            resources.ApplyResources(this.groupBoxClipLayer, "groupBoxClipLayer");
            this.groupBoxClipLayer.Controls.Add(this.rbtSpecialResolutionZone);
            this.groupBoxClipLayer.Controls.Add(this.rbtModelBoundary);
            this.groupBoxClipLayer.Name = "groupBoxClipLayer";
            this.groupBoxClipLayer.TabStop = false;
            // 
            // rbtSpecialResolutionZone
            // 
            resources.ApplyResources(this.rbtSpecialResolutionZone, "rbtSpecialResolutionZone");
            this.rbtSpecialResolutionZone.Name = "rbtSpecialResolutionZone";
            this.rbtSpecialResolutionZone.TabStop = true;
            this.rbtSpecialResolutionZone.UseVisualStyleBackColor = true;
            // 
            // rbtModelBoundary
            // 
            resources.ApplyResources(this.rbtModelBoundary, "rbtModelBoundary");
            this.rbtModelBoundary.Checked = true;
            this.rbtModelBoundary.Name = "rbtModelBoundary";
            this.rbtModelBoundary.TabStop = true;
            this.rbtModelBoundary.UseVisualStyleBackColor = true;
            this.rbtModelBoundary.CheckedChanged += new System.EventHandler(this.rbtModelBoundary_CheckedChanged);
            // 
            // ClipToModelBoundaryForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxClipLayer);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.chkDistance);
            this.Controls.Add(this.chkExplode);
            this.Controls.Add(this.grpBoxLayers);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numDistance);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "ClipToModelBoundaryForm";
            this.grpBoxLayers.ResumeLayout(false);
            this.grpBoxLayers.PerformLayout();
            this.groupBoxClipLayer.ResumeLayout(false);
            this.groupBoxClipLayer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private FOG.Common.FogNumericControl numDistance;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpBoxLayers;
        private System.Windows.Forms.CheckBox chkExplode;
        private System.Windows.Forms.CheckBox chkBuildings;
        private System.Windows.Forms.CheckBox chkBreaklines;
        private System.Windows.Forms.CheckBox chkInlets;
        private System.Windows.Forms.CheckBox chkGroundclassAreas;
        private System.Windows.Forms.CheckBox chkMeasures;
        private System.Windows.Forms.CheckBox chkDistance;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.GroupBox groupBoxClipLayer;
        private System.Windows.Forms.RadioButton rbtSpecialResolutionZone;
        private System.Windows.Forms.RadioButton rbtModelBoundary;
        private System.Windows.Forms.CheckBox chkSpecialResolutionZones;
    }
}
