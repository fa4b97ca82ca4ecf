using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.ModelComparison
{
    partial class FrmSelectByChangedAttribute
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox cmbElement;
        private System.Windows.Forms.ComboBox cmbAttributeName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnOK;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(
                typeof(FrmSelectByChangedAttribute));
            this.cmbElement = new System.Windows.Forms.ComboBox();
            this.cmbAttributeName = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmbElement
            // 
            resources.ApplyResources(this.cmbElement, "cmbElement");
            this.cmbElement.FormattingEnabled = true;
            this.cmbElement.Name = "cmbElement";
            this.cmbElement.SelectedIndexChanged += new System.EventHandler(this.cmbElement_SelectedIndexChanged);
            // 
            // cmbAttributeName
            // 
            resources.ApplyResources(this.cmbAttributeName, "cmbAttributeName");
            this.cmbAttributeName.FormattingEnabled = true;
            this.cmbAttributeName.Name = "cmbAttributeName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmSelectByChangedAttribute
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbAttributeName);
            this.Controls.Add(this.cmbElement);
            this.Name = "FrmSelectByChangedAttribute";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
