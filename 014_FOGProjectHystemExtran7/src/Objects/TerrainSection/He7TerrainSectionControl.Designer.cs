namespace FOG.Project.HystemExtran7.Objects.TerrainSection
{
    partial class He7TerrainSectionControl
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnTerrainSectionIDFind;
        private FOG.Common.FOGTextControl txtTerrainSectionID;
        private System.Windows.Forms.Label lblCatchmentID;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnShowResults;
        private CommonControls.Fog2DItemSelectionContol cmbModel;
        private System.Windows.Forms.CheckBox chkShowResult;
        private System.Windows.Forms.GroupBox gbModel;
        private System.Windows.Forms.GroupBox gbResult;
        private CommonControls.Fog2DItemSelectionContol cmbResult;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7TerrainSectionControl));
            this.btnTerrainSectionIDFind = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txtTerrainSectionID = new FOG.Common.FOGTextControl(this.components);
            this.lblCatchmentID = new System.Windows.Forms.Label();
            this.btnShowResults = new System.Windows.Forms.Button();
            this.cmbModel = new FOG.Project.HystemExtran7.CommonControls.Fog2DItemSelectionContol();
            this.chkShowResult = new System.Windows.Forms.CheckBox();
            this.gbModel = new System.Windows.Forms.GroupBox();
            this.gbResult = new System.Windows.Forms.GroupBox();
            this.cmbResult = new FOG.Project.HystemExtran7.CommonControls.Fog2DItemSelectionContol();
            this.gbModel.SuspendLayout();
            this.gbResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnTerrainSectionIDFind
            // 
            resources.ApplyResources(this.btnTerrainSectionIDFind, "btnTerrainSectionIDFind");
            this.btnTerrainSectionIDFind.ImageList = this.imageList1;
            this.btnTerrainSectionIDFind.Name = "btnTerrainSectionIDFind";
            this.btnTerrainSectionIDFind.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            // 
            // txtTerrainSectionID
            // 
            this.txtTerrainSectionID.Editable = true;
            resources.ApplyResources(this.txtTerrainSectionID, "txtTerrainSectionID");
            this.txtTerrainSectionID.Name = "txtTerrainSectionID";
            this.txtTerrainSectionID.Value = "";
            // 
            // lblCatchmentID
            // 
            resources.ApplyResources(this.lblCatchmentID, "lblCatchmentID");
            this.lblCatchmentID.Name = "lblCatchmentID";
            // 
            // btnShowResults
            // 
            resources.ApplyResources(this.btnShowResults, "btnShowResults");
            this.btnShowResults.Name = "btnShowResults";
            this.btnShowResults.UseVisualStyleBackColor = true;
            this.btnShowResults.Click += new System.EventHandler(this.btnShowResults_Click);
            // 
            // cmbModel
            // 
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModel.FormattingEnabled = true;
            this.cmbModel.Ids = null;
            resources.ApplyResources(this.cmbModel, "cmbModel");
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.NullValue = "<null>";
            this.cmbModel.Type = FOG.Project.HystemExtran7.CommonControls.ItemType.ModelItem;
            // 
            // chkShowResult
            // 
            resources.ApplyResources(this.chkShowResult, "chkShowResult");
            this.chkShowResult.Name = "chkShowResult";
            this.chkShowResult.UseVisualStyleBackColor = true;
            this.chkShowResult.CheckedChanged += new System.EventHandler(this.chkShowResult_CheckedChanged);
            // 
            // gbModel
            // 
            this.gbModel.Controls.Add(this.cmbModel);
            resources.ApplyResources(this.gbModel, "gbModel");
            this.gbModel.Name = "gbModel";
            this.gbModel.TabStop = false;
            // 
            // gbResult
            // 
            this.gbResult.Controls.Add(this.cmbResult);
            resources.ApplyResources(this.gbResult, "gbResult");
            this.gbResult.Name = "gbResult";
            this.gbResult.TabStop = false;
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
            // 
            // He7TerrainSectionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbResult);
            this.Controls.Add(this.gbModel);
            this.Controls.Add(this.chkShowResult);
            this.Controls.Add(this.btnShowResults);
            this.Controls.Add(this.btnTerrainSectionIDFind);
            this.Controls.Add(this.txtTerrainSectionID);
            this.Controls.Add(this.lblCatchmentID);
            this.Name = "He7TerrainSectionControl";
            this.gbModel.ResumeLayout(false);
            this.gbResult.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
