namespace FOG.Project
{
	partial class FOGFindStructureDialog
	{
		#region Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.Label lblItemToSearchFor;
			System.Windows.Forms.Label lblID;
			System.Windows.Forms.Label m_lblResult;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOGFindStructureDialog));
			this.m_cbItemToSearchFor = new System.Windows.Forms.ComboBox();
			this.m_txtID = new System.Windows.Forms.TextBox();
			this.m_btnFind = new System.Windows.Forms.Button();
			this.m_lstResult = new System.Windows.Forms.ListBox();
			this.toolStripControls = new System.Windows.Forms.ToolStrip();
			this.m_tsbSelect = new System.Windows.Forms.ToolStripButton();
			this.m_tsbDeselect = new System.Windows.Forms.ToolStripButton();
			this.m_tsbZoomTo = new System.Windows.Forms.ToolStripButton();
			this.m_chkMatchCase = new System.Windows.Forms.CheckBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.pnlToolbarHolder = new System.Windows.Forms.Panel();
			lblItemToSearchFor = new System.Windows.Forms.Label();
			lblID = new System.Windows.Forms.Label();
			m_lblResult = new System.Windows.Forms.Label();
			this.toolStripControls.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.pnlToolbarHolder.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblItemToSearchFor
			// 
			lblItemToSearchFor.AccessibleDescription = null;
			lblItemToSearchFor.AccessibleName = null;
			resources.ApplyResources(lblItemToSearchFor, "lblItemToSearchFor");
			lblItemToSearchFor.Font = null;
			lblItemToSearchFor.Name = "lblItemToSearchFor";
			// 
			// lblID
			// 
			lblID.AccessibleDescription = null;
			lblID.AccessibleName = null;
			resources.ApplyResources(lblID, "lblID");
			lblID.Font = null;
			lblID.Name = "lblID";
			// 
			// m_lblResult
			// 
			m_lblResult.AccessibleDescription = null;
			m_lblResult.AccessibleName = null;
			resources.ApplyResources(m_lblResult, "m_lblResult");
			m_lblResult.Font = null;
			m_lblResult.Name = "m_lblResult";
			// 
			// m_cbItemToSearchFor
			// 
			this.m_cbItemToSearchFor.AccessibleDescription = null;
			this.m_cbItemToSearchFor.AccessibleName = null;
			resources.ApplyResources(this.m_cbItemToSearchFor, "m_cbItemToSearchFor");
			this.m_cbItemToSearchFor.BackgroundImage = null;
			this.m_cbItemToSearchFor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbItemToSearchFor.Font = null;
			this.m_cbItemToSearchFor.FormattingEnabled = true;
			this.m_cbItemToSearchFor.Name = "m_cbItemToSearchFor";
			// 
			// m_txtID
			// 
			this.m_txtID.AccessibleDescription = null;
			this.m_txtID.AccessibleName = null;
			resources.ApplyResources(this.m_txtID, "m_txtID");
			this.m_txtID.BackgroundImage = null;
			this.m_txtID.Font = null;
			this.m_txtID.Name = "m_txtID";
			this.m_txtID.TextChanged += new System.EventHandler(this.m_txtID_TextChanged);
			this.m_txtID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtID_KeyDown);
			// 
			// m_btnFind
			// 
			this.m_btnFind.AccessibleDescription = null;
			this.m_btnFind.AccessibleName = null;
			resources.ApplyResources(this.m_btnFind, "m_btnFind");
			this.m_btnFind.BackgroundImage = null;
			this.m_btnFind.Font = null;
			this.m_btnFind.Name = "m_btnFind";
			this.m_btnFind.UseVisualStyleBackColor = true;
			this.m_btnFind.Click += new System.EventHandler(this.m_btnFind_Click);
			// 
			// m_lstResult
			// 
			this.m_lstResult.AccessibleDescription = null;
			this.m_lstResult.AccessibleName = null;
			resources.ApplyResources(this.m_lstResult, "m_lstResult");
			this.m_lstResult.BackgroundImage = null;
			this.m_lstResult.Font = null;
			this.m_lstResult.FormattingEnabled = true;
			this.m_lstResult.Name = "m_lstResult";
			this.m_lstResult.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.m_lstResult.Sorted = true;
			this.m_lstResult.SelectedIndexChanged += new System.EventHandler(this.m_lstResult_SelectedIndexChanged);
			this.m_lstResult.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_lstResult_KeyDown);
			// 
			// toolStripControls
			// 
			this.toolStripControls.AccessibleDescription = null;
			this.toolStripControls.AccessibleName = null;
			resources.ApplyResources(this.toolStripControls, "toolStripControls");
			this.toolStripControls.BackgroundImage = null;
			this.toolStripControls.Font = null;
			this.toolStripControls.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripControls.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_tsbSelect,
            this.m_tsbDeselect,
            this.m_tsbZoomTo});
			this.toolStripControls.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.toolStripControls.Name = "toolStripControls";
			this.toolStripControls.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			// 
			// m_tsbSelect
			// 
			this.m_tsbSelect.AccessibleDescription = null;
			this.m_tsbSelect.AccessibleName = null;
			resources.ApplyResources(this.m_tsbSelect, "m_tsbSelect");
			this.m_tsbSelect.BackgroundImage = null;
			this.m_tsbSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbSelect.Name = "m_tsbSelect";
			this.m_tsbSelect.Click += new System.EventHandler(this.m_tsbSelect_Click);
			// 
			// m_tsbDeselect
			// 
			this.m_tsbDeselect.AccessibleDescription = null;
			this.m_tsbDeselect.AccessibleName = null;
			resources.ApplyResources(this.m_tsbDeselect, "m_tsbDeselect");
			this.m_tsbDeselect.BackgroundImage = null;
			this.m_tsbDeselect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbDeselect.Name = "m_tsbDeselect";
			this.m_tsbDeselect.Click += new System.EventHandler(this.m_tsbDeselect_Click);
			// 
			// m_tsbZoomTo
			// 
			this.m_tsbZoomTo.AccessibleDescription = null;
			this.m_tsbZoomTo.AccessibleName = null;
			resources.ApplyResources(this.m_tsbZoomTo, "m_tsbZoomTo");
			this.m_tsbZoomTo.BackgroundImage = null;
			this.m_tsbZoomTo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.m_tsbZoomTo.Name = "m_tsbZoomTo";
			this.m_tsbZoomTo.Click += new System.EventHandler(this.m_tsbZoomTo_Click);
			// 
			// m_chkMatchCase
			// 
			this.m_chkMatchCase.AccessibleDescription = null;
			this.m_chkMatchCase.AccessibleName = null;
			resources.ApplyResources(this.m_chkMatchCase, "m_chkMatchCase");
			this.m_chkMatchCase.BackgroundImage = null;
			this.m_chkMatchCase.Font = null;
			this.m_chkMatchCase.Name = "m_chkMatchCase";
			this.m_chkMatchCase.UseVisualStyleBackColor = true;
			// 
			// statusStrip1
			// 
			this.statusStrip1.AccessibleDescription = null;
			this.statusStrip1.AccessibleName = null;
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.BackgroundImage = null;
			this.statusStrip1.Font = null;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
			this.statusStrip1.Name = "statusStrip1";
			// 
			// lblStatus
			// 
			this.lblStatus.AccessibleDescription = null;
			this.lblStatus.AccessibleName = null;
			resources.ApplyResources(this.lblStatus, "lblStatus");
			this.lblStatus.BackgroundImage = null;
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Spring = true;
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = null;
			this.btnCancel.AccessibleName = null;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackgroundImage = null;
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Font = null;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.AccessibleDescription = null;
			this.btnHelp.AccessibleName = null;
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.BackgroundImage = null;
			this.btnHelp.Font = null;
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// pnlToolbarHolder
			// 
			this.pnlToolbarHolder.AccessibleDescription = null;
			this.pnlToolbarHolder.AccessibleName = null;
			resources.ApplyResources(this.pnlToolbarHolder, "pnlToolbarHolder");
			this.pnlToolbarHolder.BackgroundImage = null;
			this.pnlToolbarHolder.Controls.Add(this.toolStripControls);
			this.pnlToolbarHolder.Font = null;
			this.pnlToolbarHolder.Name = "pnlToolbarHolder";
			// 
			// FOGFindStructureDialog
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.pnlToolbarHolder);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.m_chkMatchCase);
			this.Controls.Add(m_lblResult);
			this.Controls.Add(this.m_lstResult);
			this.Controls.Add(this.m_btnFind);
			this.Controls.Add(this.m_txtID);
			this.Controls.Add(lblID);
			this.Controls.Add(lblItemToSearchFor);
			this.Controls.Add(this.m_cbItemToSearchFor);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = null;
			this.Name = "FOGFindStructureDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.toolStripControls.ResumeLayout(false);
			this.toolStripControls.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.pnlToolbarHolder.ResumeLayout(false);
			this.pnlToolbarHolder.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#region Variables

		private global::System.ComponentModel.IContainer components;
		private global::System.Windows.Forms.ComboBox m_cbItemToSearchFor;
		private global::System.Windows.Forms.TextBox m_txtID;
		private global::System.Windows.Forms.Button m_btnFind;
		private global::System.Windows.Forms.ListBox m_lstResult;
		private global::System.Windows.Forms.ToolStrip toolStripControls;
		private global::System.Windows.Forms.ToolStripButton m_tsbSelect;
		private global::System.Windows.Forms.ToolStripButton m_tsbDeselect;
		private global::System.Windows.Forms.ToolStripButton m_tsbZoomTo;
		private global::System.Windows.Forms.CheckBox m_chkMatchCase;
		private global::System.Windows.Forms.StatusStrip statusStrip1;
		private global::System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private global::System.Windows.Forms.Button btnCancel;
		private global::System.Windows.Forms.Button btnHelp;
		private global::System.Windows.Forms.Panel pnlToolbarHolder;

		#endregion
		#endregion
	}
}
