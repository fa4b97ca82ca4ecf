using FOG.Interfaces;
using FOG.Project;

namespace Fog.Extension.Base
{
   partial class WorkspaceToEditDialog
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkspaceToEditDialog));
         this.btnStartEditing = new System.Windows.Forms.Button();
         this.tvWorkspaces = new System.Windows.Forms.TreeView();
         this.label1 = new System.Windows.Forms.Label();
         this.chkShowEditorTools = new System.Windows.Forms.CheckBox();
         this.btnClose = new System.Windows.Forms.Button();
         this.btnHelp = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // btnStartEditing
         // 
         resources.ApplyResources(this.btnStartEditing, "btnStartEditing");
         this.btnStartEditing.Name = "btnStartEditing";
         this.btnStartEditing.UseVisualStyleBackColor = true;
         this.btnStartEditing.Click += new System.EventHandler(this.btnStartEditing_Click);
         // 
         // tvWorkspaces
         // 
         resources.ApplyResources(this.tvWorkspaces, "tvWorkspaces");
         this.tvWorkspaces.Name = "tvWorkspaces";
         this.tvWorkspaces.PathSeparator = "|\\|";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // chkShowEditorTools
         // 
         resources.ApplyResources(this.chkShowEditorTools, "chkShowEditorTools");
         this.chkShowEditorTools.Checked = true;
         this.chkShowEditorTools.CheckState = System.Windows.Forms.CheckState.Checked;
         this.chkShowEditorTools.Name = "chkShowEditorTools";
         this.chkShowEditorTools.UseVisualStyleBackColor = true;
         // 
         // btnClose
         // 
         resources.ApplyResources(this.btnClose, "btnClose");
         this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnClose.Name = "btnClose";
         this.btnClose.UseVisualStyleBackColor = true;
         this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
         // 
         // btnHelp
         // 
         resources.ApplyResources(this.btnHelp, "btnHelp");
         this.btnHelp.Name = "btnHelp";
         this.btnHelp.UseVisualStyleBackColor = true;
         this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
         // 
         // WorkspaceToEditDialog
         // 
         resources.ApplyResources(this, "$this");
         this.AcceptButton = this.btnStartEditing;
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.btnClose;
         this.Controls.Add(this.btnHelp);
         this.Controls.Add(this.btnClose);
         this.Controls.Add(this.chkShowEditorTools);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.tvWorkspaces);
         this.Controls.Add(this.btnStartEditing);
         this.Name = "WorkspaceToEditDialog";
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      #endregion

      private System.Windows.Forms.Button btnStartEditing;
      private System.Windows.Forms.TreeView tvWorkspaces;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.CheckBox chkShowEditorTools;
      private System.Windows.Forms.Button btnClose;
      private System.Windows.Forms.Button btnHelp;
   }
}
