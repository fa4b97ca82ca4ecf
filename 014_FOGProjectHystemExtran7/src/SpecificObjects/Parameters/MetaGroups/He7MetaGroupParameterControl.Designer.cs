namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.MetaGroups
{
    partial class He7MetaGroupParameterControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblDescription;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7MetaGroupParameterControl));
            this.lbItems = new System.Windows.Forms.ListBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnRename = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDeleteGroupAssignment = new System.Windows.Forms.Button();
            this.pnlListToolbar = new System.Windows.Forms.Panel();
            this.txtDescription = new FOG.Common.FOGTextControl(this.components);
            this.lblGroupCollections = new System.Windows.Forms.Label();
            this.dgvGoups = new System.Windows.Forms.DataGridView();
            this.colGroupName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSelectMetaGroupOnMap = new System.Windows.Forms.Button();
            this.btnSelectGroupsInMap = new System.Windows.Forms.Button();
            lblDescription = new System.Windows.Forms.Label();
            this.pnlListToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoups)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.Name = "lblDescription";
            this.toolTip.SetToolTip(lblDescription, resources.GetString("lblDescription.ToolTip"));
            // 
            // lbItems
            // 
            resources.ApplyResources(this.lbItems, "lbItems");
            this.lbItems.FormattingEnabled = true;
            this.lbItems.Name = "lbItems";
            this.lbItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbItems.Sorted = true;
            this.toolTip.SetToolTip(this.lbItems, resources.GetString("lbItems.ToolTip"));
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.FromArgb(212, 208, 200);
            this.imageList.Images.SetKeyName(0, "add.bmp");
            this.imageList.Images.SetKeyName(1, "delete.bmp");
            this.imageList.Images.SetKeyName(2, "movedown.bmp");
            this.imageList.Images.SetKeyName(3, "moveup.bmp");
            this.imageList.Images.SetKeyName(4, "select.bmp");
            this.imageList.Images.SetKeyName(5, "unselect.bmp");
            this.imageList.Images.SetKeyName(6, "Rename.bmp");
            this.imageList.Images.SetKeyName(7, "FindOnMap.bmp");
            this.imageList.Images.SetKeyName(8, "SelectOnMap.bmp");
            this.imageList.Images.SetKeyName(9, "copy.png");
            this.imageList.Images.SetKeyName(10, "remove.png");
            // 
            // btnCopy
            // 
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.ImageList = this.imageList;
            this.btnCopy.Name = "btnCopy";
            this.toolTip.SetToolTip(this.btnCopy, resources.GetString("btnCopy.ToolTip"));
            this.btnCopy.UseVisualStyleBackColor = true;
            // 
            // btnRename
            // 
            resources.ApplyResources(this.btnRename, "btnRename");
            this.btnRename.ImageList = this.imageList;
            this.btnRename.Name = "btnRename";
            this.toolTip.SetToolTip(this.btnRename, resources.GetString("btnRename.ToolTip"));
            this.btnRename.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ImageList = this.imageList;
            this.btnDelete.Name = "btnDelete";
            this.toolTip.SetToolTip(this.btnDelete, resources.GetString("btnDelete.ToolTip"));
            this.btnDelete.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.ImageList = this.imageList;
            this.btnAdd.Name = "btnAdd";
            this.toolTip.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnDeleteGroupAssignment
            // 
            resources.ApplyResources(this.btnDeleteGroupAssignment, "btnDeleteGroupAssignment");
            this.btnDeleteGroupAssignment.ImageList = this.imageList;
            this.btnDeleteGroupAssignment.Name = "btnDeleteGroupAssignment";
            this.toolTip.SetToolTip(this.btnDeleteGroupAssignment, resources.GetString("btnDeleteGroupAssignment.ToolTip"));
            this.btnDeleteGroupAssignment.UseVisualStyleBackColor = true;
            this.btnDeleteGroupAssignment.Click += new System.EventHandler(this.btnDeleteGroupAssignment_Click);
            // 
            // pnlListToolbar
            // 
            resources.ApplyResources(this.pnlListToolbar, "pnlListToolbar");
            this.pnlListToolbar.Controls.Add(this.btnCopy);
            this.pnlListToolbar.Controls.Add(this.btnRename);
            this.pnlListToolbar.Controls.Add(this.btnDelete);
            this.pnlListToolbar.Controls.Add(this.btnAdd);
            this.pnlListToolbar.Name = "pnlListToolbar";
            this.toolTip.SetToolTip(this.pnlListToolbar, resources.GetString("pnlListToolbar.ToolTip"));
            // 
            // txtDescription
            // 
            resources.ApplyResources(this.txtDescription, "txtDescription");
            this.txtDescription.Editable = true;
            ((System.Windows.Forms.Control)this.txtDescription).Name = "txtDescription";
            this.toolTip.SetToolTip(this.txtDescription, resources.GetString("txtDescription.ToolTip"));
            this.txtDescription.Value = "";
            // 
            // lblGroupCollections
            // 
            resources.ApplyResources(this.lblGroupCollections, "lblGroupCollections");
            this.lblGroupCollections.Name = "lblGroupCollections";
            this.toolTip.SetToolTip(this.lblGroupCollections, resources.GetString("lblGroupCollections.ToolTip"));
            // 
            // dgvGoups
            // 
            resources.ApplyResources(this.dgvGoups, "dgvGoups");
            this.dgvGoups.AllowUserToAddRows = false;
            this.dgvGoups.AllowUserToDeleteRows = false;
            this.dgvGoups.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGoups.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colGroupName});
            this.dgvGoups.Name = "dgvGoups";
            this.dgvGoups.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.toolTip.SetToolTip(this.dgvGoups, resources.GetString("dgvGoups.ToolTip"));
            // 
            // colGroupName
            // 
            this.colGroupName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colGroupName, "colGroupName");
            this.colGroupName.Name = "colGroupName";
            this.colGroupName.ReadOnly = true;
            // 
            // btnSelectMetaGroupOnMap
            // 
            resources.ApplyResources(this.btnSelectMetaGroupOnMap, "btnSelectMetaGroupOnMap");
            this.btnSelectMetaGroupOnMap.Name = "btnSelectMetaGroupOnMap";
            this.toolTip.SetToolTip(this.btnSelectMetaGroupOnMap, resources.GetString("btnSelectMetaGroupOnMap.ToolTip"));
            this.btnSelectMetaGroupOnMap.UseVisualStyleBackColor = true;
            this.btnSelectMetaGroupOnMap.Click += new System.EventHandler(this.btnSelectMetaGroupOnMap_Click);
            // 
            // btnSelectGroupsInMap
            // 
            resources.ApplyResources(this.btnSelectGroupsInMap, "btnSelectGroupsInMap");
            this.btnSelectGroupsInMap.Name = "btnSelectGroupsInMap";
            this.toolTip.SetToolTip(this.btnSelectGroupsInMap, resources.GetString("btnSelectGroupsInMap.ToolTip"));
            this.btnSelectGroupsInMap.UseVisualStyleBackColor = true;
            this.btnSelectGroupsInMap.Click += new System.EventHandler(this.btnSelectGroupsInMap_Click);
            // 
            // He7MetaGroupParameterControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnDeleteGroupAssignment);
            this.Controls.Add(this.btnSelectGroupsInMap);
            this.Controls.Add(this.btnSelectMetaGroupOnMap);
            this.Controls.Add(this.dgvGoups);
            this.Controls.Add(this.lblGroupCollections);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(lblDescription);
            this.Controls.Add(this.pnlListToolbar);
            this.Controls.Add(this.lbItems);
            this.Name = "He7MetaGroupParameterControl";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.pnlListToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGoups)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListBox lbItems;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Panel pnlListToolbar;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.Button btnRename;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private FOG.Common.FOGTextControl txtDescription;
        private System.Windows.Forms.Label lblGroupCollections;
        private System.Windows.Forms.DataGridView dgvGoups;
        protected System.Windows.Forms.Button btnSelectMetaGroupOnMap;
        protected System.Windows.Forms.Button btnSelectGroupsInMap;
        private System.Windows.Forms.Button btnDeleteGroupAssignment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGroupName;
    }
}
