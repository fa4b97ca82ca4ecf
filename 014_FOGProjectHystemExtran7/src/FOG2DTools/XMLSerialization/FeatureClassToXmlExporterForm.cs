/*
 * Builds a modal form that collects the settings for an export: the folder and name of a source
 * feature class, a destination path and whether to export the whole workspace. The source fields
 * are filled through an ArcGIS catalog browse dialog that only offers feature classes, while the
 * destination is typed. The Ok button closes the form, and the caller then reads the four
 * read-only properties, each of which returns the current state of its control.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.esriSystem;

namespace FOG.Project.HystemExtran7.FOG2DTools.XMLSerialization
{
   public class FeatureClassToXmlExporterForm : Form
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Button button1;
      private TextBox txtSourcePath;
      private TextBox txtSourceName;
      private Button btnBrowseSource;
      private TextBox txtDestinationPath;
      private CheckBox chkExportWorkspace;

      #region Properties

      public string SourcePath
      {
         get { return txtSourcePath.Text; }
      }

      public string SourceName
      {
         get { return txtSourceName.Text; }
      }

      public string DestinationPath
      {
         get { return txtDestinationPath.Text; }
      }

      public bool ExportEntireWorkspace
      {
         get { return chkExportWorkspace.Checked; }
      }

      #endregion

      public FeatureClassToXmlExporterForm()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Shows the catalog dialog with the feature-class filter as the default. Cancelling leaves
      /// both source text boxes unchanged; confirming fills them from the first selected object.
      /// </summary>
      private void btnBrowseSource_Click( object sender, EventArgs e )
      {
         // set up the picker for browsing
         GxDialogClass pGxDialog = new GxDialogClass();

         // setup the filter
         IGxObjectFilter pObjectFilter = new GxFilterFeatureClassesClass();
         IGxObjectFilterCollection pObjectFilterCol = pGxDialog;
         pObjectFilterCol.AddFilter( pObjectFilter, true );

         pGxDialog.Title = "Select feature class";
         pGxDialog.ButtonCaption = "Ok";

         IEnumGxObject pEnumGxObject;
         if ( pGxDialog.DoModalOpen( 0, out pEnumGxObject ) == true )
         {
            // FileInfo is only used to split the catalog full name, which need not be an existing
            // file, e.g. "C:\data\db.gdb\roads" gives DirectoryName "C:\data\db.gdb" and Name
            // "roads".
            var fileInfo = new FileInfo( pEnumGxObject.Next().FullName );
            txtSourcePath.Text = fileInfo.DirectoryName;
            txtSourceName.Text = fileInfo.Name;
         }
      }

      private void button1_Click( object sender, EventArgs e )
      {
         // Setting DialogResult on a form shown with ShowDialog closes it and returns OK; the
         // fields are not checked here.
         DialogResult = DialogResult.OK;
      }

      protected override void Dispose( bool disposing )
      {
         if ( disposing && ( components != null ) )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.button1 = new System.Windows.Forms.Button();
         this.txtSourcePath = new System.Windows.Forms.TextBox();
         this.txtSourceName = new System.Windows.Forms.TextBox();
         this.btnBrowseSource = new System.Windows.Forms.Button();
         this.txtDestinationPath = new System.Windows.Forms.TextBox();
         this.chkExportWorkspace = new System.Windows.Forms.CheckBox();
         this.SuspendLayout();
         // 
         // button1
         // 
         this.button1.Location = new System.Drawing.Point(338, 297);
         this.button1.Name = "button1";
         this.button1.Size = new System.Drawing.Size(75, 23);
         this.button1.TabIndex = 0;
         this.button1.Text = "Ok";
         this.button1.UseVisualStyleBackColor = true;
         this.button1.Click += new System.EventHandler( this.button1_Click );
         // 
         // txtSourcePath
         // 
         this.txtSourcePath.Location = new System.Drawing.Point(20, 55);
         this.txtSourcePath.Name = "txtSourcePath";
         this.txtSourcePath.Size = new System.Drawing.Size(242, 20);
         this.txtSourcePath.TabIndex = 2;
         // 
         // txtSourceName
         // 
         this.txtSourceName.Location = new System.Drawing.Point(20, 82);
         this.txtSourceName.Name = "txtSourceName";
         this.txtSourceName.Size = new System.Drawing.Size(242, 20);
         this.txtSourceName.TabIndex = 3;
         // 
         // btnBrowseSource
         // 
         this.btnBrowseSource.Location = new System.Drawing.Point(328, 79);
         this.btnBrowseSource.Name = "btnBrowseSource";
         this.btnBrowseSource.Size = new System.Drawing.Size(65, 25);
         this.btnBrowseSource.TabIndex = 4;
         this.btnBrowseSource.Text = "Browse";
         this.btnBrowseSource.UseVisualStyleBackColor = true;
         this.btnBrowseSource.Click += new System.EventHandler(this.btnBrowseSource_Click);
         // 
         // txtDestinationPath
         // 
         this.txtDestinationPath.Location = new System.Drawing.Point(12, 202);
         this.txtDestinationPath.Name = "txtDestinationPath";
         this.txtDestinationPath.Size = new System.Drawing.Size(234, 20);
         this.txtDestinationPath.TabIndex = 5;
         // 
         // chkExportWorkspace
         // 
         this.chkExportWorkspace.AutoSize = true;
         this.chkExportWorkspace.Location = new System.Drawing.Point(24, 134);
         this.chkExportWorkspace.Name = "chkExportWorkspace";
         this.chkExportWorkspace.Size = new System.Drawing.Size(134, 17);
         this.chkExportWorkspace.TabIndex = 6;
         this.chkExportWorkspace.Text = "Exort entire workspace";
         this.chkExportWorkspace.UseVisualStyleBackColor = true;
         // 
         // FeatureClassToXmlExporterForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(425, 332);
         this.Controls.Add(this.chkExportWorkspace);
         this.Controls.Add(this.txtDestinationPath);
         this.Controls.Add(this.btnBrowseSource);
         this.Controls.Add(this.txtSourceName);
         this.Controls.Add(this.txtSourcePath);
         this.Controls.Add(this.button1);
         this.Name = "FeatureClassToXmlExporterForm";
         this.Text = "FeatureClassToXmlExporterForm";
         this.ResumeLayout(false);
         this.PerformLayout();

			}

		#endregion
	}
}
