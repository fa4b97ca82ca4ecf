namespace FOG.Project
{
    partial class DetailedWarningForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailedWarningForm));
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_rtbMessages = new System.Windows.Forms.RichTextBox();
            this.m_buttonsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_btnYes = new System.Windows.Forms.Button();
            this.m_btnNo = new System.Windows.Forms.Button();
            this.m_btnAbort = new System.Windows.Forms.Button();
            this.m_btnRetry = new System.Windows.Forms.Button();
            this.m_btnIgnore = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_lblMessage = new System.Windows.Forms.Label();
            this.pnlToolbarPlaceholder = new System.Windows.Forms.Panel();
            this.btnCopyToClipboard = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.pnlWarningsPlaceholder = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_buttonsPanel.SuspendLayout();
            this.pnlToolbarPlaceholder.SuspendLayout();
            this.pnlWarningsPlaceholder.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnOK
            // 
            resources.ApplyResources(this.m_btnOK, "m_btnOK");
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler(this.btn_Click);
            // 
            // m_rtbMessages
            // 
            resources.ApplyResources(this.m_rtbMessages, "m_rtbMessages");
            this.m_rtbMessages.Name = "m_rtbMessages";
            this.m_rtbMessages.ReadOnly = true;
            // 
            // m_buttonsPanel
            // 
            resources.ApplyResources(this.m_buttonsPanel, "m_buttonsPanel");
            this.m_buttonsPanel.Controls.Add(this.m_btnOK);
            this.m_buttonsPanel.Controls.Add(this.m_btnYes);
            this.m_buttonsPanel.Controls.Add(this.m_btnNo);
            this.m_buttonsPanel.Controls.Add(this.m_btnAbort);
            this.m_buttonsPanel.Controls.Add(this.m_btnRetry);
            this.m_buttonsPanel.Controls.Add(this.m_btnIgnore);
            this.m_buttonsPanel.Controls.Add(this.m_btnCancel);
            this.m_buttonsPanel.Name = "m_buttonsPanel";
            // 
            // m_btnYes
            // 
            resources.ApplyResources(this.m_btnYes, "m_btnYes");
            this.m_btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.m_btnYes.Name = "m_btnYes";
            this.m_btnYes.UseVisualStyleBackColor = true;
            this.m_btnYes.Click += new System.EventHandler(this.btn_Click);
            // 
            // m_btnNo
            // 
            resources.ApplyResources(this.m_btnNo, "m_btnNo");
            this.m_btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.m_btnNo.Name = "m_btnNo";
            this.m_btnNo.UseVisualStyleBackColor = true;
            this.m_btnNo.Click += new System.EventHandler(this.btn_Click);
            // 
            // m_btnAbort
            // 
            resources.ApplyResources(this.m_btnAbort, "m_btnAbort");
            this.m_btnAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.m_btnAbort.Name = "m_btnAbort";
            this.m_btnAbort.UseVisualStyleBackColor = true;
            this.m_btnAbort.Click += new System.EventHandler(this.btn_Click);
            // 
            // m_btnRetry
            // 
            resources.ApplyResources(this.m_btnRetry, "m_btnRetry");
            this.m_btnRetry.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.m_btnRetry.Name = "m_btnRetry";
            this.m_btnRetry.UseVisualStyleBackColor = true;
            this.m_btnRetry.Click += new System.EventHandler(this.btn_Click);
            // 
            // m_btnIgnore
            // 
            resources.ApplyResources(this.m_btnIgnore, "m_btnIgnore");
            this.m_btnIgnore.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.m_btnIgnore.Name = "m_btnIgnore";
            this.m_btnIgnore.UseVisualStyleBackColor = true;
            this.m_btnIgnore.Click += new System.EventHandler(this.btn_Click);
            // 
            // m_btnCancel
            // 
            resources.ApplyResources(this.m_btnCancel, "m_btnCancel");
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.btn_Click);
            // 
            // m_lblMessage
            // 
            resources.ApplyResources(this.m_lblMessage, "m_lblMessage");
            this.m_lblMessage.Name = "m_lblMessage";
            // 
            // pnlToolbarPlaceholder
            // 
            resources.ApplyResources(this.pnlToolbarPlaceholder, "pnlToolbarPlaceholder");
            this.pnlToolbarPlaceholder.Controls.Add(this.btnCopyToClipboard);
            this.pnlToolbarPlaceholder.Name = "pnlToolbarPlaceholder";
            // 
            // btnCopyToClipboard
            // 
            resources.ApplyResources(this.btnCopyToClipboard, "btnCopyToClipboard");
            this.btnCopyToClipboard.ImageList = this.imageList;
            this.btnCopyToClipboard.Name = "btnCopyToClipboard";
            this.btnCopyToClipboard.UseVisualStyleBackColor = true;
            this.btnCopyToClipboard.Click += new System.EventHandler(this.btnCopyToClipboard_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.imageList.Images.SetKeyName(0, "add.bmp");
            this.imageList.Images.SetKeyName(1, "delete.bmp");
            this.imageList.Images.SetKeyName(2, "movedown.bmp");
            this.imageList.Images.SetKeyName(3, "moveup.bmp");
            this.imageList.Images.SetKeyName(4, "select.bmp");
            this.imageList.Images.SetKeyName(5, "unselect.bmp");
            this.imageList.Images.SetKeyName(6, "Rename.bmp");
            this.imageList.Images.SetKeyName(7, "FindOnMap.bmp");
            this.imageList.Images.SetKeyName(8, "SelectOnMap.bmp");
            this.imageList.Images.SetKeyName(9, "copy_message.JPG");
            // 
            // pnlWarningsPlaceholder
            // 
            resources.ApplyResources(this.pnlWarningsPlaceholder, "pnlWarningsPlaceholder");
            this.pnlWarningsPlaceholder.Controls.Add(this.pnlToolbarPlaceholder);
            this.pnlWarningsPlaceholder.Controls.Add(this.m_rtbMessages);
            this.pnlWarningsPlaceholder.Name = "pnlWarningsPlaceholder";
            // 
            // DetailedWarningForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlWarningsPlaceholder);
            this.Controls.Add(this.m_buttonsPanel);
            this.Controls.Add(this.m_lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "DetailedWarningForm";
            this.m_buttonsPanel.ResumeLayout(false);
            this.pnlToolbarPlaceholder.ResumeLayout(false);
            this.pnlWarningsPlaceholder.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MessageBoxButtons m_buttons;
        private System.Windows.Forms.RichTextBox m_rtbMessages;
        private System.Windows.Forms.FlowLayoutPanel m_buttonsPanel;
        private System.Windows.Forms.Button m_btnNo;
        private System.Windows.Forms.Button m_btnAbort;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.Button m_btnYes;
        private System.Windows.Forms.Button m_btnRetry;
        private System.Windows.Forms.Button m_btnIgnore;
        private System.Windows.Forms.Button m_btnOK;
        private System.Windows.Forms.Label m_lblMessage;
        private System.Windows.Forms.Panel pnlToolbarPlaceholder;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button btnCopyToClipboard;
        private System.Windows.Forms.Panel pnlWarningsPlaceholder;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
