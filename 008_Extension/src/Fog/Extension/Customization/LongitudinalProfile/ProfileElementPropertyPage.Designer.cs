namespace Fog.Extension.Customization.LongitudinalProfile
{
    partial class ProfileElementPropertyPage
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Die aktuell verwendeten Ressourcen nach Verwendung bereinigen.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileElementPropertyPage));
            this.chkLinkToData = new System.Windows.Forms.CheckBox();
            this.chkLinkToExtent = new System.Windows.Forms.CheckBox();
            this.btnConvertToGraphics = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkGroupGraphics = new System.Windows.Forms.CheckBox();
            this.chkReplaceCurrentElement = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkLinkToData
            // 
            resources.ApplyResources(this.chkLinkToData, "chkLinkToData");
            this.chkLinkToData.Name = "chkLinkToData";
            this.chkLinkToData.UseVisualStyleBackColor = true;
            this.chkLinkToData.CheckedChanged += new System.EventHandler(this.chkLinkToData_CheckedChanged);
            // 
            // chkLinkToExtent
            // 
            resources.ApplyResources(this.chkLinkToExtent, "chkLinkToExtent");
            this.chkLinkToExtent.Name = "chkLinkToExtent";
            this.chkLinkToExtent.UseVisualStyleBackColor = true;
            this.chkLinkToExtent.CheckedChanged += new System.EventHandler(this.chkLinkToExtent_CheckedChanged);
            // 
            // btnConvertToGraphics
            // 
            resources.ApplyResources(this.btnConvertToGraphics, "btnConvertToGraphics");
            this.btnConvertToGraphics.Name = "btnConvertToGraphics";
            this.btnConvertToGraphics.UseVisualStyleBackColor = true;
            this.btnConvertToGraphics.Click += new System.EventHandler(this.btnConvertToGraphics_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.chkLinkToExtent);
            this.groupBox1.Controls.Add(this.chkLinkToData);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkGroupGraphics);
            this.groupBox2.Controls.Add(this.chkReplaceCurrentElement);
            this.groupBox2.Controls.Add(this.btnConvertToGraphics);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // chkGroupGraphics
            // 
            resources.ApplyResources(this.chkGroupGraphics, "chkGroupGraphics");
            this.chkGroupGraphics.Checked = true;
            this.chkGroupGraphics.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGroupGraphics.Name = "chkGroupGraphics";
            this.chkGroupGraphics.UseVisualStyleBackColor = true;
            // 
            // chkReplaceCurrentElement
            // 
            resources.ApplyResources(this.chkReplaceCurrentElement, "chkReplaceCurrentElement");
            this.chkReplaceCurrentElement.Name = "chkReplaceCurrentElement";
            this.chkReplaceCurrentElement.UseVisualStyleBackColor = true;
            // 
            // ProfileElementPropertyPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ProfileElementPropertyPage";
            resources.ApplyResources(this, "$this");
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckBox chkLinkToData;
        private System.Windows.Forms.CheckBox chkLinkToExtent;
        private System.Windows.Forms.Button btnConvertToGraphics;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkGroupGraphics;
        private System.Windows.Forms.CheckBox chkReplaceCurrentElement;
    }
}
