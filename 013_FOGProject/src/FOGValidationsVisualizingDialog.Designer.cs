using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;

namespace FOG.Project
{
    partial class FOGValidationsVisualizingDialog
    {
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FOGValidationsVisualizingDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.dvResults = new System.Windows.Forms.DataGridView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnKeepNone = new System.Windows.Forms.Button();
            this.btnKeepAll = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.ObjectNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MessageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ApplyNewValueColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dvResults)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dvResults
            // 
            resources.ApplyResources(this.dvResults, "dvResults");
            this.dvResults.AllowUserToAddRows = false;
            this.dvResults.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dvResults.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dvResults.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dvResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ObjectNameColumn,
            this.MessageColumn,
            this.ApplyNewValueColumn});
            this.dvResults.Name = "dvResults";
            this.dvResults.RowHeadersVisible = false;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dvResults.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dvResults.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnKeepNone
            // 
            resources.ApplyResources(this.btnKeepNone, "btnKeepNone");
            this.btnKeepNone.Name = "btnKeepNone";
            this.btnKeepNone.UseVisualStyleBackColor = true;
            this.btnKeepNone.Click += new System.EventHandler(this.btnKeepNone_Click);
            // 
            // btnKeepAll
            // 
            resources.ApplyResources(this.btnKeepAll, "btnKeepAll");
            this.btnKeepAll.Name = "btnKeepAll";
            this.btnKeepAll.UseVisualStyleBackColor = true;
            this.btnKeepAll.Click += new System.EventHandler(this.btnKeepAll_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // ObjectNameColumn
            // 
            this.ObjectNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ObjectNameColumn.FillWeight = 70F;
            this.ObjectNameColumn.Frozen = true;
            resources.ApplyResources(this.ObjectNameColumn, "ObjectNameColumn");
            this.ObjectNameColumn.Name = "ObjectNameColumn";
            this.ObjectNameColumn.ReadOnly = true;
            // 
            // MessageColumn
            // 
            this.MessageColumn.FillWeight = 500F;
            this.MessageColumn.Frozen = true;
            resources.ApplyResources(this.MessageColumn, "MessageColumn");
            this.MessageColumn.Name = "MessageColumn";
            this.MessageColumn.ReadOnly = true;
            // 
            // ApplyNewValueColumn
            // 
            this.ApplyNewValueColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.ApplyNewValueColumn.FillWeight = 200F;
            this.ApplyNewValueColumn.Frozen = true;
            resources.ApplyResources(this.ApplyNewValueColumn, "ApplyNewValueColumn");
            this.ApplyNewValueColumn.Name = "ApplyNewValueColumn";
            this.ApplyNewValueColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // FOGValidationsVisualizingDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnKeepAll);
            this.Controls.Add(this.btnKeepNone);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dvResults);
            this.Controls.Add(this.label1);
            this.Name = "FOGValidationsVisualizingDialog";
            ((System.ComponentModel.ISupportInitialize)(this.dvResults)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label1;
        private DataGridView dvResults;
        private Button btnOK;
        private Button btnKeepNone;
        private Button btnKeepAll;
        private Button btnHelp;
        private DataGridViewTextBoxColumn ObjectNameColumn;
        private DataGridViewTextBoxColumn MessageColumn;
        private DataGridViewCheckBoxColumn ApplyNewValueColumn;
    }
}
