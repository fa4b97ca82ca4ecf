using System;
using System.Windows.Forms;
using Evdania.HE_Viewer.Controls;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ADF.CATIDs;
using FOG.Project.HystemExtran7.Properties;
using FOG.Common;

namespace FOG.Project.HystemExtran7.Results.TimeSerieViewer
{
    public partial class He7ViewerManagerWindow
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7ViewerManagerWindow));
            this.ucTreeView = new Evdania.HE_Viewer.Controls.UcTreeView();
            this.cmbSelectedResultType = new System.Windows.Forms.ComboBox();
            this.btnCurves = new System.Windows.Forms.Button();
            this.btnReport = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ucTreeView
            // 
            resources.ApplyResources(this.ucTreeView, "ucTreeView");
            this.ucTreeView.BackColor = System.Drawing.SystemColors.Control;
            this.ucTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucTreeView.FileClose_Click = null;
            this.ucTreeView.Name = "ucTreeView";
            this.ucTreeView.TreeViewControl_AfterSelect = null;
            this.ucTreeView.UcManagerDelegate = null;
            // 
            // cmbSelectedResultType
            // 
            resources.ApplyResources(this.cmbSelectedResultType, "cmbSelectedResultType");
            this.cmbSelectedResultType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSelectedResultType.FormattingEnabled = true;
            this.cmbSelectedResultType.Name = "cmbSelectedResultType";
            this.cmbSelectedResultType.SelectedIndexChanged += new System.EventHandler(this.cmbSelectedResultType_SelectedIndexChanged);
            // 
            // btnCurves
            // 
            resources.ApplyResources(this.btnCurves, "btnCurves");
            this.btnCurves.Name = "btnCurves";
            this.btnCurves.UseVisualStyleBackColor = true;
            this.btnCurves.Click += new System.EventHandler(this.btnCurves_Click);
            // 
            // btnReport
            // 
            resources.ApplyResources(this.btnReport, "btnReport");
            this.btnReport.Name = "btnReport";
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Click += new System.EventHandler(this.btnShowReports_Click);
            // 
            // He7ViewerManagerWindow
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.btnCurves);
            this.Controls.Add(this.cmbSelectedResultType);
            this.Controls.Add(this.ucTreeView);
            this.Name = "He7ViewerManagerWindow";
            this.ResumeLayout(false);

        }
        #endregion

        #region helper methods for view manager initialization or Dock behaviour
        private static string VIEWER_CAPTION { get { return Resources.CAPTION_VIEWER_WINDOW; } }
        #endregion

        private UcTreeView ucTreeView;
        private ComboBox cmbSelectedResultType;
        private Button btnCurves;
        private Button btnReport;
    }
}
