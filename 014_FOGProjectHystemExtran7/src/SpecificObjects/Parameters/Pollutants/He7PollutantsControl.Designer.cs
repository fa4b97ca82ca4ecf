using System.ComponentModel;
using FOG.Common;
using FOG.Project.GUI.RowProviderStrategies;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.Pollutants
{
    partial class He7PollutantsControl
    {
        private readonly He7PollutantsControlMediator m_mediator;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label lblComment;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof( He7PollutantsControl ));
            this.txtEvaporationId = new FOGTextControl(this.components);
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnRename = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.txbComment = new System.Windows.Forms.TextBox();
            this.gbParameters = new System.Windows.Forms.GroupBox();
            this.pnlListToolbar = new System.Windows.Forms.Panel();
            this.lbItems = new System.Windows.Forms.ListBox();
            lblComment = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblName = new System.Windows.Forms.Label();
            this.gbParameters.SuspendLayout();
            this.pnlListToolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblComment
            // 
            resources.ApplyResources(lblComment, "lblComment");
            lblComment.Name = "lblComment";
            // 
            // lblName
            // 
            resources.ApplyResources(lblName, "lblName");
            lblName.Name = "lblName";
            // 
            // txtEvaporationId
            // 
            resources.ApplyResources(this.txtEvaporationId, "txtEvaporationId");
            this.txtEvaporationId.Editable = false;
            this.txtEvaporationId.Name = "txtEvaporationId";
            this.txtEvaporationId.ReadOnly = true;
            this.txtEvaporationId.Value = "";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject("imageList.ImageStream") ) );
            this.imageList.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)( 212 )))), ((int)(((byte)( 208 )))), ((int)(((byte)( 200 )))));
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
            // btnCopy
            // 
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.ImageList = this.imageList;
            this.btnCopy.Name = "btnCopy";
            this.toolTip.SetToolTip(this.btnCopy, resources.GetString("btnCopy.ToolTip"));
            this.btnCopy.UseVisualStyleBackColor = true;
            // 
            // txbComment
            // 
            this.txbComment.AcceptsReturn = true;
            resources.ApplyResources(this.txbComment, "txbComment");
            this.txbComment.Name = "txbComment";
            // 
            // gbParameters
            // 
            resources.ApplyResources(this.gbParameters, "gbParameters");
            this.gbParameters.Controls.Add(this.txbComment);
            this.gbParameters.Controls.Add(lblComment);
            this.gbParameters.Controls.Add(this.txtEvaporationId);
            this.gbParameters.Controls.Add(lblName);
            this.gbParameters.Name = "gbParameters";
            this.gbParameters.TabStop = false;
            // 
            // pnlListToolbar
            // 
            resources.ApplyResources(this.pnlListToolbar, "pnlListToolbar");
            this.pnlListToolbar.Controls.Add(this.btnCopy);
            this.pnlListToolbar.Controls.Add(this.btnRename);
            this.pnlListToolbar.Controls.Add(this.btnDelete);
            this.pnlListToolbar.Controls.Add(this.btnAdd);
            this.pnlListToolbar.Name = "pnlListToolbar";
            // 
            // lbItems
            // 
            resources.ApplyResources(this.lbItems, "lbItems");
            this.lbItems.FormattingEnabled = true;
            this.lbItems.Name = "lbItems";
            this.lbItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbItems.Sorted = true;
            // 
            // He7PollutantsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlListToolbar);
            this.Controls.Add(this.lbItems);
            this.Controls.Add(this.gbParameters);
            this.Name = "He7PollutantsControl";
            this.gbParameters.ResumeLayout(false);
            this.gbParameters.PerformLayout();
            this.pnlListToolbar.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private FOGTextControl txtEvaporationId;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TextBox txbComment;
        private System.Windows.Forms.GroupBox gbParameters;
        private System.Windows.Forms.Panel pnlListToolbar;
        private System.Windows.Forms.Button btnRename;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox lbItems;
        private System.Windows.Forms.Button btnCopy;
        /// <summary>
        /// Provides the logic for the dataset item list control
        /// in this control.
        /// </summary>
        private class He7PollutantsControlMediator : FogParametersListToControlMediator<IHe7Pollutant>{
            private He7PollutantsControl m_parent;
            public He7PollutantsControlMediator(He7PollutantsControl parent)
            {
                m_parent = parent;
            }

        }
    }
}
