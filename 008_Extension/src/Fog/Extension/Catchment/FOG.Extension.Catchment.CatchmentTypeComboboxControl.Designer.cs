namespace FOG.Extension.Catchment
{
    partial class CatchmentTypeComboboxControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatchmentTypeComboboxControl));
            this.chkShowCurrentOnly = new System.Windows.Forms.CheckBox();
            this.cmbMain = new FOG.Common.FOGBaseCombobox();
            this.cmbCustomDropDown = new FOG.Common.CustomComboBox();
            this.SuspendLayout();
            // 
            // chkShowCurrentOnly
            // 
            this.chkShowCurrentOnly.AccessibleDescription = null;
            this.chkShowCurrentOnly.AccessibleName = null;
            resources.ApplyResources(this.chkShowCurrentOnly, "chkShowCurrentOnly");
            this.chkShowCurrentOnly.BackgroundImage = null;
            this.chkShowCurrentOnly.Font = null;
            this.chkShowCurrentOnly.Name = "chkShowCurrentOnly";
            this.chkShowCurrentOnly.UseVisualStyleBackColor = true;
            // 
            // cmbMain
            // 
            this.cmbMain.AccessibleDescription = null;
            this.cmbMain.AccessibleName = null;
            resources.ApplyResources(this.cmbMain, "cmbMain");
            this.cmbMain.BackgroundImage = null;
            this.cmbMain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMain.Font = null;
            this.cmbMain.Name = "cmbMain";
            // 
            // cmbCustomDropDown
            // 
            this.cmbCustomDropDown.AccessibleDescription = null;
            this.cmbCustomDropDown.AccessibleName = null;
            this.cmbCustomDropDown.AllowResizeDropDown = false;
            resources.ApplyResources(this.cmbCustomDropDown, "cmbCustomDropDown");
            this.cmbCustomDropDown.BackgroundImage = null;
            this.cmbCustomDropDown.ControlSize = new System.Drawing.Size(1, 1);
            this.cmbCustomDropDown.DropDownControl = null;
            this.cmbCustomDropDown.DropDownSizeMode = FOG.Common.CustomComboBox.SizeMode.UseDropDownSize;
            this.cmbCustomDropDown.DropSize = new System.Drawing.Size(155, 106);
            this.cmbCustomDropDown.Font = null;
            this.cmbCustomDropDown.Name = "cmbCustomDropDown";
            // 
            // CatchmentTypeComboboxControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.chkShowCurrentOnly);
            this.Controls.Add(this.cmbMain);
            this.Controls.Add(this.cmbCustomDropDown);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "CatchmentTypeComboboxControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private FOG.Common.FOGBaseCombobox cmbMain;
        private System.Windows.Forms.CheckBox chkShowCurrentOnly;
        private FOG.Common.CustomComboBox cmbCustomDropDown;
    }
}
