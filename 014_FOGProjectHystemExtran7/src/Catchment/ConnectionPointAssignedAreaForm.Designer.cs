namespace FOG.Project.HystemExtran7.Catchment
{
	partial class ConnectionPointAssignedAreaForm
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
			System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionPointAssignedAreaForm));
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.ltvConnectionPointAreas = new System.Windows.Forms.ListView();
			this.columnConnectionPointId = new System.Windows.Forms.ColumnHeader();
			this.columnAssignedTotalArea = new System.Windows.Forms.ColumnHeader();
			this.columnAssignedSealedArea = new System.Windows.Forms.ColumnHeader();
			this.columnAssignedUnsealedArea = new System.Windows.Forms.ColumnHeader();
			this.columnAssignedNoParameterArea = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.miUnselect = new System.Windows.Forms.ToolStripMenuItem();
			this.miInvertSelection = new System.Windows.Forms.ToolStripMenuItem();
			this.miZoomToSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblSelectedItemCount = new System.Windows.Forms.ToolStripStatusLabel();
			toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripStatusLabel1
			// 
			resources.ApplyResources(toolStripStatusLabel1, "toolStripStatusLabel1");
			toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
			toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.CausesValidation = false;
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.CausesValidation = false;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ltvConnectionPointAreas
			// 
			resources.ApplyResources(this.ltvConnectionPointAreas, "ltvConnectionPointAreas");
			this.ltvConnectionPointAreas.AllowColumnReorder = true;
			this.ltvConnectionPointAreas.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnConnectionPointId,
            this.columnAssignedTotalArea,
            this.columnAssignedSealedArea,
            this.columnAssignedUnsealedArea,
            this.columnAssignedNoParameterArea});
			this.ltvConnectionPointAreas.ContextMenuStrip = this.contextMenuStrip1;
			this.ltvConnectionPointAreas.FullRowSelect = true;
			this.ltvConnectionPointAreas.GridLines = true;
			this.ltvConnectionPointAreas.Name = "ltvConnectionPointAreas";
			this.ltvConnectionPointAreas.UseCompatibleStateImageBehavior = false;
			this.ltvConnectionPointAreas.View = System.Windows.Forms.View.Details;
			this.ltvConnectionPointAreas.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ltvConnectionPointAreas_ColumnClick);
			this.ltvConnectionPointAreas.SelectedIndexChanged += new System.EventHandler(this.ltvConnectionPointAreas_SelectedIndexChanged);
			// 
			// columnConnectionPointId
			// 
			resources.ApplyResources(this.columnConnectionPointId, "columnConnectionPointId");
			// 
			// columnAssignedTotalArea
			// 
			resources.ApplyResources(this.columnAssignedTotalArea, "columnAssignedTotalArea");
			// 
			// columnAssignedSealedArea
			// 
			resources.ApplyResources(this.columnAssignedSealedArea, "columnAssignedSealedArea");
			// 
			// columnAssignedUnsealedArea
			// 
			resources.ApplyResources(this.columnAssignedUnsealedArea, "columnAssignedUnsealedArea");
			// 
			// columnAssignedNoParameterArea
			// 
			resources.ApplyResources(this.columnAssignedNoParameterArea, "columnAssignedNoParameterArea");
			// 
			// contextMenuStrip1
			// 
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSelectAll,
            this.miUnselect,
            this.miInvertSelection,
            toolStripSeparator1,
            this.miZoomToSelected});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			// 
			// miSelectAll
			// 
			resources.ApplyResources(this.miSelectAll, "miSelectAll");
			this.miSelectAll.Name = "miSelectAll";
			this.miSelectAll.Click += new System.EventHandler(this.miSelectAll_Click);
			// 
			// miUnselect
			// 
			resources.ApplyResources(this.miUnselect, "miUnselect");
			this.miUnselect.Name = "miUnselect";
			this.miUnselect.Click += new System.EventHandler(this.miUnselect_Click);
			// 
			// miInvertSelection
			// 
			resources.ApplyResources(this.miInvertSelection, "miInvertSelection");
			this.miInvertSelection.Name = "miInvertSelection";
			this.miInvertSelection.Click += new System.EventHandler(this.miInvertSelection_Click);
			// 
			// miZoomToSelected
			// 
			resources.ApplyResources(this.miZoomToSelected, "miZoomToSelected");
			this.miZoomToSelected.Name = "miZoomToSelected";
			this.miZoomToSelected.Click += new System.EventHandler(this.miZoomToSelected_Click);
			// 
			// statusStrip1
			// 
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            toolStripStatusLabel1,
            this.lblSelectedItemCount});
			this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.statusStrip1.Name = "statusStrip1";
			// 
			// lblSelectedItemCount
			// 
			resources.ApplyResources(this.lblSelectedItemCount, "lblSelectedItemCount");
			this.lblSelectedItemCount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.lblSelectedItemCount.Name = "lblSelectedItemCount";
			// 
			// ConnectionPointAssignedAreaForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.ltvConnectionPointAreas);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnHelp);
			this.Name = "ConnectionPointAssignedAreaForm";
			this.contextMenuStrip1.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ListView ltvConnectionPointAreas;
		private System.Windows.Forms.ColumnHeader columnConnectionPointId;
		private System.Windows.Forms.ColumnHeader columnAssignedTotalArea;
		private System.Windows.Forms.ColumnHeader columnAssignedSealedArea;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel lblSelectedItemCount;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem miSelectAll;
		private System.Windows.Forms.ToolStripMenuItem miUnselect;
		private System.Windows.Forms.ToolStripMenuItem miInvertSelection;
		private System.Windows.Forms.ToolStripMenuItem miZoomToSelected;
		private System.Windows.Forms.ColumnHeader columnAssignedUnsealedArea;
		private System.Windows.Forms.ColumnHeader columnAssignedNoParameterArea;
	}
}
