using System.Windows.Forms;
using System.ComponentModel;

namespace Fog.Application.Settings.Localisation
{
    public partial class LocaliationsSettingsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocaliationsSettingsControl));
            this.cmbCulture = new System.Windows.Forms.ComboBox();
            this.labelCulture = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmbCulture
            // 
            this.cmbCulture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCulture.FormattingEnabled = true;
            resources.ApplyResources(this.cmbCulture, "cmbCulture");
            this.cmbCulture.Name = "cmbCulture";
            // 
            // labelCulture
            // 
            resources.ApplyResources(this.labelCulture, "labelCulture");
            this.labelCulture.Name = "labelCulture";
            // 
            // LocaliationsSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelCulture);
            this.Controls.Add(this.cmbCulture);
            this.Name = "LocaliationsSettingsControl";
            this.ResumeLayout(false);
        }

        #endregion

        private ComboBox cmbCulture;
        private Label labelCulture;

    }
}
