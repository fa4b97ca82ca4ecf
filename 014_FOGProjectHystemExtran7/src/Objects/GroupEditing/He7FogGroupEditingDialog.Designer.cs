using System.ComponentModel;
using FOG.Common.Controls;
using FOG.Project.HystemExtran7.GroupFiltering.Controls;

namespace FOG.Project.HystemExtran7.Objects.GroupEditing
{
    partial class He7FogGroupEditingDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;


        private System.Windows.Forms.ComboBox cmbLayers;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnObject;
        private System.Windows.Forms.Button bttOK;
        private System.Windows.Forms.Button bttApply;
        private System.Windows.Forms.Button bttCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.DataGridView dgvObjects;
        private System.Windows.Forms.Panel pnlTableContainer;
        private He7GroupFilterControl cmbGroupFilter;
        private System.Windows.Forms.Label lblGroupSelection;
        private SelectionModificationControl selectionModificationControl1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7FogGroupEditingDialog));
            this.cmbLayers = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnObject = new System.Windows.Forms.Panel();
            this.bttOK = new System.Windows.Forms.Button();
            this.bttApply = new System.Windows.Forms.Button();
            this.bttCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.dgvObjects = new System.Windows.Forms.DataGridView();
            this.pnlTableContainer = new System.Windows.Forms.Panel();
            this.selectionModificationControl1 = new SelectionModificationControl();
            this.lblGroupSelection = new System.Windows.Forms.Label();
            this.cmbGroupFilter = new He7GroupFilterControl();
            ((System.ComponentModel.ISupportInitialize)(this.dgvObjects)).BeginInit();
            this.pnlTableContainer.SuspendLayout();
            this.SuspendLayout();
            //
            // cmbLayers
            //
            resources.ApplyResources(this.cmbLayers, "cmbLayers");
            this.cmbLayers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLayers.FormattingEnabled = true;
            this.cmbLayers.Name = "cmbLayers";
            //
            // label1
            //
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            //
            // pnObject
            //
            resources.ApplyResources(this.pnObject, "pnObject");
            this.pnObject.Name = "pnObject";
            //
            // bttOK
            //
            resources.ApplyResources(this.bttOK, "bttOK");
            this.bttOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bttOK.Name = "bttOK";
            this.bttOK.UseVisualStyleBackColor = true;
            //
            // bttApply
            //
            resources.ApplyResources(this.bttApply, "bttApply");
            this.bttApply.Name = "bttApply";
            this.bttApply.UseVisualStyleBackColor = true;
            //
            // bttCancel
            //
            resources.ApplyResources(this.bttCancel, "bttCancel");
            this.bttCancel.CausesValidation = false;
            this.bttCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttCancel.Name = "bttCancel";
            this.bttCancel.UseVisualStyleBackColor = true;
            //
            // btnHelp
            //
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            //
            // dgvObjects
            //
            resources.ApplyResources(this.dgvObjects, "dgvObjects");
            this.dgvObjects.AllowUserToAddRows = false;
            this.dgvObjects.AllowUserToDeleteRows = false;
            this.dgvObjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvObjects.Name = "dgvObjects";
            //
            // pnlTableContainer
            //
            resources.ApplyResources(this.pnlTableContainer, "pnlTableContainer");
            this.pnlTableContainer.Controls.Add(this.selectionModificationControl1);
            this.pnlTableContainer.Controls.Add(this.lblGroupSelection);
            this.pnlTableContainer.Controls.Add(this.cmbGroupFilter);
            this.pnlTableContainer.Controls.Add(this.dgvObjects);
            this.pnlTableContainer.Controls.Add(this.label1);
            this.pnlTableContainer.Controls.Add(this.cmbLayers);
            this.pnlTableContainer.Name = "pnlTableContainer";
            //
            // selectionModificationControl1
            //
            resources.ApplyResources(this.selectionModificationControl1, "selectionModificationControl1");
            this.selectionModificationControl1.Name = "selectionModificationControl1";
            this.selectionModificationControl1.RestoreSelectionEnabled = true;
            //
            // lblGroupSelection
            //
            resources.ApplyResources(this.lblGroupSelection, "lblGroupSelection");
            this.lblGroupSelection.Name = "lblGroupSelection";
            //
            // cmbGroupFilter
            //
            resources.ApplyResources(this.cmbGroupFilter, "cmbGroupFilter");
            this.cmbGroupFilter.AllowResizeDropDown = true;
            this.cmbGroupFilter.ControlSize = new System.Drawing.Size(121, 97);
            this.cmbGroupFilter.DropSize = new System.Drawing.Size(121, 106);
            this.cmbGroupFilter.GroupFilterCollection = null;
            this.cmbGroupFilter.Name = "cmbGroupFilter";
            this.cmbGroupFilter.SupportsSelection = true;
            //
            // He7FogGroupEditingDialog
            //
            this.AcceptButton = this.bttOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttCancel;
            this.Controls.Add(this.pnlTableContainer);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.bttOK);
            this.Controls.Add(this.bttApply);
            this.Controls.Add(this.bttCancel);
            this.Controls.Add(this.pnObject);
            this.Name = "He7FogGroupEditingDialog";
            ((System.ComponentModel.ISupportInitialize)(this.dgvObjects)).EndInit();
            this.pnlTableContainer.ResumeLayout(false);
            this.pnlTableContainer.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
