namespace FOG.Project.HystemExtran7.Objects.Inlet
{
    partial class He7InletControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                DisposeParameterComboboxStrategies();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7InletControl));
            this.txtName = new FOG.Common.FOGTextControl(this.components);
            this.btnFind = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.textManhole = new System.Windows.Forms.TextBox();
            this.btnManholeIDFind = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.numSurfaceArea = new FOG.Common.FogNumericControl(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.numCapacity = new FOG.Common.FogNumericControl(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbStreet = new FOG.Common.FOGTableFieldControl(this.components);
            this.btnEditStreets = new System.Windows.Forms.Button();
            this.chcManholeIDSelect = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Editable = true;
            this.txtName.Name = "txtName";
            this.txtName.Value = "";
            // 
            // btnFind
            // 
            resources.ApplyResources(this.btnFind, "btnFind");
            this.btnFind.ImageList = this.imageList1;
            this.btnFind.Name = "btnFind";
            this.btnFind.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "find.png");
            this.imageList1.Images.SetKeyName(1, "select.png");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textManhole
            // 
            resources.ApplyResources(this.textManhole, "textManhole");
            this.textManhole.Name = "textManhole";
            // 
            // btnManholeIDFind
            // 
            resources.ApplyResources(this.btnManholeIDFind, "btnManholeIDFind");
            this.btnManholeIDFind.ImageList = this.imageList1;
            this.btnManholeIDFind.Name = "btnManholeIDFind";
            this.btnManholeIDFind.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numSurfaceArea
            // 
            resources.ApplyResources(this.numSurfaceArea, "numSurfaceArea");
            this.numSurfaceArea.Max = 1000000D;
            this.numSurfaceArea.Min = -1000000D;
            this.numSurfaceArea.Name = "numSurfaceArea";
            this.numSurfaceArea.Precision = -1;
            this.numSurfaceArea.Value = null;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numCapacity
            // 
            resources.ApplyResources(this.numCapacity, "numCapacity");
            this.numCapacity.Max = 1000000D;
            this.numCapacity.Min = -1000000D;
            this.numCapacity.Name = "numCapacity";
            this.numCapacity.Precision = -1;
            this.numCapacity.Value = null;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cmbStreet
            // 
            resources.ApplyResources(this.cmbStreet, "cmbStreet");
            this.cmbStreet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStreet.FormattingEnabled = true;
            this.cmbStreet.Name = "cmbStreet";
            this.cmbStreet.UniqueValues = false;
            // 
            // btnEditStreets
            // 
            resources.ApplyResources(this.btnEditStreets, "btnEditStreets");
            this.btnEditStreets.Name = "btnEditStreets";
            this.btnEditStreets.UseVisualStyleBackColor = true;
            // 
            // chcManholeIDSelect
            // 
            resources.ApplyResources(this.chcManholeIDSelect, "chcManholeIDSelect");
            this.chcManholeIDSelect.ImageList = this.imageList1;
            this.chcManholeIDSelect.Name = "chcManholeIDSelect";
            this.chcManholeIDSelect.UseVisualStyleBackColor = true;
            // 
            // He7InletControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chcManholeIDSelect);
            this.Controls.Add(this.btnEditStreets);
            this.Controls.Add(this.cmbStreet);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.numCapacity);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numSurfaceArea);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnManholeIDFind);
            this.Controls.Add(this.textManhole);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.txtName);
            this.Name = "He7InletControl";
            this.Load += new System.EventHandler(this.He7InletControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private FOG.Common.FOGTextControl txtName;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textManhole;
        private System.Windows.Forms.Button btnManholeIDFind;
        private System.Windows.Forms.Label label2;
        private FOG.Common.FogNumericControl numSurfaceArea;
        private System.Windows.Forms.Label label3;
        private FOG.Common.FogNumericControl numCapacity;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private FOG.Common.FOGTableFieldControl cmbStreet;
        private System.Windows.Forms.Button btnEditStreets;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.CheckBox chcManholeIDSelect;
    }
}
