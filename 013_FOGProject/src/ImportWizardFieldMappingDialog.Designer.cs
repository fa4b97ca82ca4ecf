using FOG.Common;
using FOG.Project;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FOG.Project
{
    partial class ImportWizardFieldMappingDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportWizardFieldMappingDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            grbExternalFeatureClassInfo = new GroupBox();
            txtSpatialReference = new TextBox();
            txtFeatureClassShapeType = new TextBox();
            txtFeatureClassShapeFieldName = new TextBox();
            lblSpatialReference = new Label();
            txtFeatureClassOIDFieldName = new TextBox();
            lblShapeType = new Label();
            txtFeatureClassName = new TextBox();
            lblShapeFieldName = new Label();
            lblObjectIDFieldName = new Label();
            lblName = new Label();
            dgvFieldMapping = new DataGridView();
            columnFOGFields = new DataGridViewTextBoxColumn();
            columnExternalFields = new DataGridViewComboBoxColumn();
            btnCancel = new Button();
            btnOK = new Button();
            btnHelp = new Button();
            grbExternalFeatureClassInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvFieldMapping).BeginInit();
            SuspendLayout();
            // 
            // grbExternalFeatureClassInfo
            // 
            resources.ApplyResources(grbExternalFeatureClassInfo, "grbExternalFeatureClassInfo");
            grbExternalFeatureClassInfo.Controls.Add(txtSpatialReference);
            grbExternalFeatureClassInfo.Controls.Add(txtFeatureClassShapeType);
            grbExternalFeatureClassInfo.Controls.Add(txtFeatureClassShapeFieldName);
            grbExternalFeatureClassInfo.Controls.Add(lblSpatialReference);
            grbExternalFeatureClassInfo.Controls.Add(txtFeatureClassOIDFieldName);
            grbExternalFeatureClassInfo.Controls.Add(lblShapeType);
            grbExternalFeatureClassInfo.Controls.Add(txtFeatureClassName);
            grbExternalFeatureClassInfo.Controls.Add(lblShapeFieldName);
            grbExternalFeatureClassInfo.Controls.Add(lblObjectIDFieldName);
            grbExternalFeatureClassInfo.Controls.Add(lblName);
            grbExternalFeatureClassInfo.Name = "grbExternalFeatureClassInfo";
            grbExternalFeatureClassInfo.TabStop = false;
            // 
            // txtSpatialReference
            // 
            resources.ApplyResources(txtSpatialReference, "txtSpatialReference");
            txtSpatialReference.Name = "txtSpatialReference";
            txtSpatialReference.ReadOnly = true;
            // 
            // txtFeatureClassShapeType
            // 
            resources.ApplyResources(txtFeatureClassShapeType, "txtFeatureClassShapeType");
            txtFeatureClassShapeType.Name = "txtFeatureClassShapeType";
            txtFeatureClassShapeType.ReadOnly = true;
            // 
            // txtFeatureClassShapeFieldName
            // 
            resources.ApplyResources(txtFeatureClassShapeFieldName, "txtFeatureClassShapeFieldName");
            txtFeatureClassShapeFieldName.Name = "txtFeatureClassShapeFieldName";
            txtFeatureClassShapeFieldName.ReadOnly = true;
            // 
            // lblSpatialReference
            // 
            resources.ApplyResources(lblSpatialReference, "lblSpatialReference");
            lblSpatialReference.Name = "lblSpatialReference";
            // 
            // txtFeatureClassOIDFieldName
            // 
            resources.ApplyResources(txtFeatureClassOIDFieldName, "txtFeatureClassOIDFieldName");
            txtFeatureClassOIDFieldName.Name = "txtFeatureClassOIDFieldName";
            txtFeatureClassOIDFieldName.ReadOnly = true;
            // 
            // lblShapeType
            // 
            resources.ApplyResources(lblShapeType, "lblShapeType");
            lblShapeType.Name = "lblShapeType";
            // 
            // txtFeatureClassName
            // 
            resources.ApplyResources(txtFeatureClassName, "txtFeatureClassName");
            txtFeatureClassName.Name = "txtFeatureClassName";
            txtFeatureClassName.ReadOnly = true;
            // 
            // lblShapeFieldName
            // 
            resources.ApplyResources(lblShapeFieldName, "lblShapeFieldName");
            lblShapeFieldName.Name = "lblShapeFieldName";
            // 
            // lblObjectIDFieldName
            // 
            resources.ApplyResources(lblObjectIDFieldName, "lblObjectIDFieldName");
            lblObjectIDFieldName.Name = "lblObjectIDFieldName";
            // 
            // lblName
            // 
            resources.ApplyResources(lblName, "lblName");
            lblName.Name = "lblName";
            // 
            // dgvFieldMapping
            // 
            dgvFieldMapping.AllowUserToAddRows = false;
            dgvFieldMapping.AllowUserToDeleteRows = false;
            dgvFieldMapping.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Linen;
            dgvFieldMapping.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(dgvFieldMapping, "dgvFieldMapping");
            dgvFieldMapping.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dgvFieldMapping.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvFieldMapping.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFieldMapping.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { columnFOGFields, columnExternalFields });
            dgvFieldMapping.MultiSelect = false;
            dgvFieldMapping.Name = "dgvFieldMapping";
            dgvFieldMapping.RowHeadersVisible = false;
            dgvFieldMapping.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            dgvFieldMapping.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // columnFOGFields
            // 
            columnFOGFields.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(columnFOGFields, "columnFOGFields");
            columnFOGFields.Name = "columnFOGFields";
            columnFOGFields.ReadOnly = true;
            columnFOGFields.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnExternalFields
            // 
            columnExternalFields.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(columnExternalFields, "columnExternalFields");
            columnExternalFields.Name = "columnExternalFields";
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += new System.EventHandler(btnHelp_Click);
            // 
            // FOGImportWizardFieldMappingDialog
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(btnHelp);
            Controls.Add(dgvFieldMapping);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(grbExternalFeatureClassInfo);
            Name = "FOGImportWizardFieldMappingDialog";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            grbExternalFeatureClassInfo.ResumeLayout(false);
            grbExternalFeatureClassInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvFieldMapping).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private GroupBox grbExternalFeatureClassInfo;
        private TextBox txtFeatureClassShapeType;
        private TextBox txtFeatureClassShapeFieldName;
        private TextBox txtFeatureClassOIDFieldName;
        private Label lblShapeType;
        private TextBox txtFeatureClassName;
        private Label lblShapeFieldName;
        private Label lblObjectIDFieldName;
        private Label lblName;
        private Button btnCancel;
        private Button btnOK;
        private DataGridView dgvFieldMapping;
        private DataGridViewTextBoxColumn columnFOGFields;
        private DataGridViewComboBoxColumn columnExternalFields;
        private TextBox txtSpatialReference;
        private Label lblSpatialReference;
        private Button btnHelp;
    }
}
