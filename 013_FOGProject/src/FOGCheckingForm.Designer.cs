namespace FOG.Project
{
    partial class FOGCheckingForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOGCheckingForm));
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.selectionModificationControl1 = new FOG.Common.Controls.SelectionModificationControl();
            this.btnHelp = new System.Windows.Forms.Button();
            this.m_clbCheckingItems = new System.Windows.Forms.CheckedListBox();
            System.Windows.Forms.Label lblCaption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            resources.ApplyResources(lblCaption, "lblCaption");
            lblCaption.Name = "lblCaption";
            // 
            // m_btnOK
            // 
            resources.ApplyResources(this.m_btnOK, "m_btnOK");
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.m_btnOK_Click);
            // 
            // m_btnCancel
            // 
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.CausesValidation = false;
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // selectionModificationControl1
            // 
            resources.ApplyResources(this.selectionModificationControl1, "selectionModificationControl1");
            this.selectionModificationControl1.Name = "selectionModificationControl1";
            this.selectionModificationControl1.RestoreSelectionEnabled = false;
            this.selectionModificationControl1.SelectAllClick += new System.EventHandler(this.selectionModificationControl1_SelectAllClick);
            this.selectionModificationControl1.SelectNoneClick += new System.EventHandler(this.selectionModificationControl1_SelectNoneClick);
            this.selectionModificationControl1.InvertSelectionClick += new System.EventHandler(this.selectionModificationControl1_SelectInvertClick);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // m_clbCheckingItems
            // 
            resources.ApplyResources(this.m_clbCheckingItems, "m_clbCheckingItems");
            this.m_clbCheckingItems.CheckOnClick = true;
            this.m_clbCheckingItems.FormattingEnabled = true;
            this.m_clbCheckingItems.Name = "m_clbCheckingItems";
            // 
            // FOGCheckingForm
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.selectionModificationControl1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOK);
            this.Controls.Add(lblCaption);
            this.Controls.Add(this.m_clbCheckingItems);
            this.Name = "FOGCheckingForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.CheckedListBox m_clbCheckingItems;
        private FOG.Common.Controls.SelectionModificationControl selectionModificationControl1;
    }
}
