namespace FOG.Project.HystemExtran7.FOG2DTools.SegmentAndGroundClassEditing
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class SegmentAndGroundclassEditorForm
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


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SegmentAndGroundclassEditorForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvSegmentClasses = new System.Windows.Forms.DataGridView();
            this.dgvSegmentclassIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSegmentclassTypeColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dgvSegmentclassValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSegmentclassTimeSeriesColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dgvGroundClasses = new System.Windows.Forms.DataGridView();
            this.dgvGroundclassIdColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WaterLevelDependetStrickler = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvGroundclassStricklerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvGroundClassTableValuesColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.cmbModel = new FOG.Project.HystemExtran7.CommonControls.Fog2DItemSelectionContol();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSegmentClasses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroundClasses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSegmentClasses
            // 
            resources.ApplyResources(this.dgvSegmentClasses, "dgvSegmentClasses");
            this.dgvSegmentClasses.AllowUserToAddRows = false;
            this.dgvSegmentClasses.AllowUserToDeleteRows = false;
            this.dgvSegmentClasses.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Linen;
            this.dgvSegmentClasses.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSegmentClasses.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSegmentClasses.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSegmentClasses.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSegmentClasses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSegmentClasses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvSegmentclassIdColumn,
            this.dgvSegmentclassTypeColumn,
            this.dgvSegmentclassValueColumn,
            this.dgvSegmentclassTimeSeriesColumn});
            this.errorProvider1.SetError(this.dgvSegmentClasses, resources.GetString("dgvSegmentClasses.Error"));
            this.errorProvider1.SetIconAlignment(this.dgvSegmentClasses, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dgvSegmentClasses.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.dgvSegmentClasses, ((int)(resources.GetObject("dgvSegmentClasses.IconPadding"))));
            this.dgvSegmentClasses.MultiSelect = false;
            this.dgvSegmentClasses.Name = "dgvSegmentClasses";
            this.dgvSegmentClasses.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvSegmentClasses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSegmentClasses.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSegmentClasses_CellContentClick);
            this.dgvSegmentClasses.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSegmentClasses_CellEndEdit);
            this.dgvSegmentClasses.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvSegmentClasses_CellValidating);
            this.dgvSegmentClasses.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSegmentClasses_CellValueChanged);
            // 
            // dgvSegmentclassIdColumn
            // 
            this.dgvSegmentclassIdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = null;
            this.dgvSegmentclassIdColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSegmentclassIdColumn.FillWeight = 50.76142F;
            resources.ApplyResources(this.dgvSegmentclassIdColumn, "dgvSegmentclassIdColumn");
            this.dgvSegmentclassIdColumn.Name = "dgvSegmentclassIdColumn";
            this.dgvSegmentclassIdColumn.ReadOnly = true;
            // 
            // dgvSegmentclassTypeColumn
            // 
            this.dgvSegmentclassTypeColumn.FillWeight = 200F;
            resources.ApplyResources(this.dgvSegmentclassTypeColumn, "dgvSegmentclassTypeColumn");
            this.dgvSegmentclassTypeColumn.Name = "dgvSegmentclassTypeColumn";
            this.dgvSegmentclassTypeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSegmentclassTypeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dgvSegmentclassValueColumn
            // 
            this.dgvSegmentclassValueColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N3";
            dataGridViewCellStyle4.NullValue = null;
            this.dgvSegmentclassValueColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgvSegmentclassValueColumn.FillWeight = 70F;
            resources.ApplyResources(this.dgvSegmentclassValueColumn, "dgvSegmentclassValueColumn");
            this.dgvSegmentclassValueColumn.Name = "dgvSegmentclassValueColumn";
            this.dgvSegmentclassValueColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvSegmentclassTimeSeriesColumn
            // 
            resources.ApplyResources(this.dgvSegmentclassTimeSeriesColumn, "dgvSegmentclassTimeSeriesColumn");
            this.dgvSegmentclassTimeSeriesColumn.Name = "dgvSegmentclassTimeSeriesColumn";
            this.dgvSegmentclassTimeSeriesColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSegmentclassTimeSeriesColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dgvSegmentclassTimeSeriesColumn.Text = "Editieren";
            this.dgvSegmentclassTimeSeriesColumn.UseColumnTextForButtonValue = true;
            // 
            // dgvGroundClasses
            // 
            resources.ApplyResources(this.dgvGroundClasses, "dgvGroundClasses");
            this.dgvGroundClasses.AllowUserToAddRows = false;
            this.dgvGroundClasses.AllowUserToDeleteRows = false;
            this.dgvGroundClasses.AllowUserToResizeRows = false;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Linen;
            this.dgvGroundClasses.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvGroundClasses.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvGroundClasses.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGroundClasses.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvGroundClasses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGroundClasses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvGroundclassIdColumn,
            this.WaterLevelDependetStrickler,
            this.dgvGroundclassStricklerColumn,
            this.dgvGroundClassTableValuesColumn});
            this.errorProvider1.SetError(this.dgvGroundClasses, resources.GetString("dgvGroundClasses.Error"));
            this.errorProvider1.SetIconAlignment(this.dgvGroundClasses, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dgvGroundClasses.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.dgvGroundClasses, ((int)(resources.GetObject("dgvGroundClasses.IconPadding"))));
            this.dgvGroundClasses.MultiSelect = false;
            this.dgvGroundClasses.Name = "dgvGroundClasses";
            this.dgvGroundClasses.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvGroundClasses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvGroundClasses.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroundClasses_CellContentClick);
            this.dgvGroundClasses.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroundClasses_CellEndEdit);
            this.dgvGroundClasses.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvGroundClasses_CellValidating);
            this.dgvGroundClasses.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGroundClasses_CellValueChanged);
            // 
            // dgvGroundclassIdColumn
            // 
            this.dgvGroundclassIdColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Format = "N0";
            dataGridViewCellStyle7.NullValue = null;
            this.dgvGroundclassIdColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.dgvGroundclassIdColumn.FillWeight = 50.76142F;
            resources.ApplyResources(this.dgvGroundclassIdColumn, "dgvGroundclassIdColumn");
            this.dgvGroundclassIdColumn.Name = "dgvGroundclassIdColumn";
            this.dgvGroundclassIdColumn.ReadOnly = true;
            // 
            // WaterLevelDependetStrickler
            // 
            resources.ApplyResources(this.WaterLevelDependetStrickler, "WaterLevelDependetStrickler");
            this.WaterLevelDependetStrickler.Name = "WaterLevelDependetStrickler";
            this.WaterLevelDependetStrickler.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.WaterLevelDependetStrickler.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dgvGroundclassStricklerColumn
            // 
            this.dgvGroundclassStricklerColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N0";
            dataGridViewCellStyle8.NullValue = null;
            this.dgvGroundclassStricklerColumn.DefaultCellStyle = dataGridViewCellStyle8;
            this.dgvGroundclassStricklerColumn.FillWeight = 149.2386F;
            resources.ApplyResources(this.dgvGroundclassStricklerColumn, "dgvGroundclassStricklerColumn");
            this.dgvGroundclassStricklerColumn.Name = "dgvGroundclassStricklerColumn";
            this.dgvGroundclassStricklerColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dgvGroundClassTableValuesColumn
            // 
            resources.ApplyResources(this.dgvGroundClassTableValuesColumn, "dgvGroundClassTableValuesColumn");
            this.dgvGroundClassTableValuesColumn.Name = "dgvGroundClassTableValuesColumn";
            this.dgvGroundClassTableValuesColumn.Text = "Editieren";
            this.dgvGroundClassTableValuesColumn.UseColumnTextForButtonValue = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.errorProvider1.SetError(this.btnOk, resources.GetString("btnOk.Error"));
            this.errorProvider1.SetIconAlignment(this.btnOk, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOk.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnOk, ((int)(resources.GetObject("btnOk.IconPadding"))));
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.errorProvider1.SetError(this.btnCancel, resources.GetString("btnCancel.Error"));
            this.errorProvider1.SetIconAlignment(this.btnCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCancel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnCancel, ((int)(resources.GetObject("btnCancel.IconPadding"))));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider1.SetError(this.label2, resources.GetString("label2.Error"));
            this.errorProvider1.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.errorProvider1.SetError(this.label4, resources.GetString("label4.Error"));
            this.errorProvider1.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider1.SetError(this.label1, resources.GetString("label1.Error"));
            this.errorProvider1.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.CausesValidation = false;
            this.errorProvider1.SetError(this.btnHelp, resources.GetString("btnHelp.Error"));
            this.errorProvider1.SetIconAlignment(this.btnHelp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnHelp.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnHelp, ((int)(resources.GetObject("btnHelp.IconPadding"))));
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // cmbModel
            // 
            resources.ApplyResources(this.cmbModel, "cmbModel");
            this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider1.SetError(this.cmbModel, resources.GetString("cmbModel.Error"));
            this.cmbModel.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cmbModel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbModel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cmbModel, ((int)(resources.GetObject("cmbModel.IconPadding"))));
            this.cmbModel.Ids = null;
            this.cmbModel.Name = "cmbModel";
            this.cmbModel.NullValue = "<null>";
            this.cmbModel.Type = FOG.Project.HystemExtran7.CommonControls.ItemType.ModelItem;
            this.cmbModel.SelectedIndexChanged += new System.EventHandler(this.cmbModel_SelectedIndexChanged);
            // 
            // SegmentAndGroundclassEditorForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbModel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.dgvGroundClasses);
            this.Controls.Add(this.dgvSegmentClasses);
            this.Name = "SegmentAndGroundclassEditorForm";
            ((System.ComponentModel.ISupportInitialize)(this.dgvSegmentClasses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGroundClasses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DataGridView dgvSegmentClasses;
        private DataGridView dgvGroundClasses;
        private Button btnOk;
        private Button btnCancel;
        private Label label2;
        private Label label4;
        private ErrorProvider errorProvider1;
        private Label label1;
        private CommonControls.Fog2DItemSelectionContol cmbModel;
        private Button btnHelp;
        private DataGridViewTextBoxColumn dgvSegmentclassIdColumn;
        private DataGridViewComboBoxColumn dgvSegmentclassTypeColumn;
        private DataGridViewTextBoxColumn dgvSegmentclassValueColumn;
        private DataGridViewButtonColumn dgvSegmentclassTimeSeriesColumn;
        private DataGridViewTextBoxColumn dgvGroundclassIdColumn;
        private DataGridViewCheckBoxColumn WaterLevelDependetStrickler;
        private DataGridViewTextBoxColumn dgvGroundclassStricklerColumn;
        private DataGridViewButtonColumn dgvGroundClassTableValuesColumn;
    }
}
