/*
 * Shows the settings for importing an existing database file with the .idbm extension into the
 * project. OnLoad turns SelectedMode into a checked radio button, and OnFormClosed reads the mode,
 * the path and the merge flag back into properties. The caller can only read these properties
 * afterwards. OK stays disabled until the path names an existing file with the expected extension.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Properties;
using FOG.Common;

namespace FOG.Project.HystemExtran7.ExportImport
{
	internal sealed class He7ImportDialog : StandardApplicationDialog
	{
		private IContainer components;
		private Button btnCancel;
		private Button btnOk;
		private Button btnHelp;
		private Common.Controls.FilePathControl fpcDatabaseFileName;
		private Label lblSelectDatabase;
		private GroupBox grbModes;
		private RadioButton rbnNewElements;
		private RadioButton rbnUpdate;
		private RadioButton rbnNewOrReplace;
		private RadioButton rbnAll;
		private CheckBox chkMergeGroups;
		
		/// <summary>
		/// The default extension is set after InitializeComponent, which clears it.
		/// AdjustOkButtonEnabled compares against this value.
		/// </summary>
		public He7ImportDialog()
		{
			SelectedMode = He7NativeImportExportMode.All;
			InitializeComponent();
			DialogHelpCode = FogHelpCodes.NetImportDialog;
			fpcDatabaseFileName.DefaultExtension = ".idbm";
			fpcDatabaseFileName.FileTypeName = Resources.HE_MODEL;
		}

		public He7NativeImportExportMode SelectedMode { get; private set; }

		public bool MergeGroups { get; private set; }

		public string SelectedFileName { get; private set; }

		public string InitialDirectory { private get; set; }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			switch (SelectedMode)
			{
				case He7NativeImportExportMode.NewOrReplace:
					rbnNewOrReplace.Checked = true;
					break;
				case He7NativeImportExportMode.Update:
					rbnUpdate.Checked = true;
					break;
				case He7NativeImportExportMode.NewElements:
					rbnNewElements.Checked = true;
					break;
				case He7NativeImportExportMode.All:
					rbnAll.Checked = true;
					break;
				default:
					rbnAll.Checked = true;
					break;
			}
			if (!string.IsNullOrEmpty(InitialDirectory))
			{
				fpcDatabaseFileName.InitialDirectory = InitialDirectory;
			}
			AdjustOkButtonEnabled();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// The keys are handled only for modeless display. A modal form relies on AcceptButton
			// and CancelButton.
			if (e.Handled || Modal) return;
			if (e.KeyCode == Keys.Escape)
			{
				btnCancel.PerformClick();
			}
			else if (e.KeyCode == Keys.Return)
			{
				btnOk.PerformClick();
			}
		}

		/// <summary>
		/// This runs on every close, including Cancel. MergeGroups is true only for the All or
		/// Update modes with the box checked, so a leftover check under NewOrReplace or NewElements
		/// is ignored.
		/// </summary>
		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			if (rbnNewOrReplace.Checked)
			{
				SelectedMode = He7NativeImportExportMode.NewOrReplace;
			}
			else if (rbnUpdate.Checked)
			{
				SelectedMode = He7NativeImportExportMode.Update;
			}
			else if (rbnNewElements.Checked)
			{
				SelectedMode = He7NativeImportExportMode.NewElements;
			}
			else if (rbnAll.Checked)
			{
				SelectedMode = He7NativeImportExportMode.All;
			}
			SelectedFileName = fpcDatabaseFileName.FilePath;
			MergeGroups = ((SelectedMode == He7NativeImportExportMode.All) || 
			               (SelectedMode == He7NativeImportExportMode.Update)) &&
			              chkMergeGroups.Checked;
		}

		/// <summary>
		/// The extension is compared without regard to case, so "model.IDBM" gives ".IDBM", which
		/// matches ".idbm" and enables OK. The file's existence is rechecked only when the path
		/// changes, not when the mode changes.
		/// </summary>
		private void AdjustOkButtonEnabled()
		{
			btnOk.Enabled = (rbnAll.Checked || rbnNewElements.Checked || rbnNewOrReplace.Checked || rbnUpdate.Checked)
			                && File.Exists(fpcDatabaseFileName.FilePath)
			                && String.Equals(Path.GetExtension(fpcDatabaseFileName.FilePath),
			                                 fpcDatabaseFileName.DefaultExtension,
			                                 StringComparison.OrdinalIgnoreCase);
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			 ShowHelp();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void fpcDatabaseFileName_OnFilePathChanged(string newPath)
		{
			AdjustOkButtonEnabled();
		}

		/// <summary>
		/// This fires for both the button being cleared and the button being set. It forces the
		/// check box to match its enabled state, so switching back to All or Update re-checks it
		/// even if the user had cleared it.
		/// </summary>
		private void rbButtonCheckedChanged(object sender, EventArgs e)
		{
			chkMergeGroups.Enabled = chkMergeGroups.Checked = 
				rbnAll.Checked || rbnUpdate.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(He7ImportDialog));
			btnCancel = new System.Windows.Forms.Button();
			btnOk = new System.Windows.Forms.Button();
			btnHelp = new System.Windows.Forms.Button();
			fpcDatabaseFileName = new FOG.Common.Controls.FilePathControl();
			lblSelectDatabase = new System.Windows.Forms.Label();
			grbModes = new System.Windows.Forms.GroupBox();
			rbnNewElements = new System.Windows.Forms.RadioButton();
			rbnUpdate = new System.Windows.Forms.RadioButton();
			rbnNewOrReplace = new System.Windows.Forms.RadioButton();
			rbnAll = new System.Windows.Forms.RadioButton();
			chkMergeGroups = new System.Windows.Forms.CheckBox();
			grbModes.SuspendLayout();
			SuspendLayout();
			// 
			// btnCancel
			// 
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.CausesValidation = false;
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Name = "btnCancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			// 
			// btnOk
			// 
			resources.ApplyResources(btnOk, "btnOk");
			btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnOk.Name = "btnOk";
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += new System.EventHandler(btnOk_Click);
			// 
			// btnHelp
			// 
			resources.ApplyResources(btnHelp, "btnHelp");
			btnHelp.CausesValidation = false;
			btnHelp.Name = "btnHelp";
			btnHelp.UseVisualStyleBackColor = true;
			btnHelp.Click += new System.EventHandler(btnHelp_Click);
			// 
			// fpcDatabaseFileName
			// 
			resources.ApplyResources(fpcDatabaseFileName, "fpcDatabaseFileName");
			fpcDatabaseFileName.AllowNotExistingFiles = false;
			fpcDatabaseFileName.DefaultExtension = "";
			fpcDatabaseFileName.FilePath = "";
			fpcDatabaseFileName.FileTypeName = "";
			fpcDatabaseFileName.IsSaveDialog = false;
			fpcDatabaseFileName.Name = "fpcDatabaseFileName";
			fpcDatabaseFileName.OnFilePathChanged += new FOG.Common.Controls.FilePathChanged(fpcDatabaseFileName_OnFilePathChanged);
			// 
			// lblSelectDatabase
			// 
			resources.ApplyResources(lblSelectDatabase, "lblSelectDatabase");
			lblSelectDatabase.Name = "lblSelectDatabase";
			// 
			// grbModes
			// 
			resources.ApplyResources(grbModes, "grbModes");
			grbModes.Controls.Add(rbnNewElements);
			grbModes.Controls.Add(rbnUpdate);
			grbModes.Controls.Add(rbnNewOrReplace);
			grbModes.Controls.Add(rbnAll);
			grbModes.Name = "grbModes";
			grbModes.TabStop = false;
			// 
			// rbnNewElements
			// 
			resources.ApplyResources(rbnNewElements, "rbnNewElements");
			rbnNewElements.Name = "rbnNewElements";
			rbnNewElements.UseVisualStyleBackColor = true;
			rbnNewElements.CheckedChanged += new System.EventHandler(rbButtonCheckedChanged);
			// 
			// rbnUpdate
			// 
			resources.ApplyResources(rbnUpdate, "rbnUpdate");
			rbnUpdate.Name = "rbnUpdate";
			rbnUpdate.UseVisualStyleBackColor = true;
			rbnUpdate.CheckedChanged += new System.EventHandler(rbButtonCheckedChanged);
			// 
			// rbnNewOrReplace
			// 
			resources.ApplyResources(rbnNewOrReplace, "rbnNewOrReplace");
			rbnNewOrReplace.Name = "rbnNewOrReplace";
			rbnNewOrReplace.UseVisualStyleBackColor = true;
			rbnNewOrReplace.CheckedChanged += new System.EventHandler(rbButtonCheckedChanged);
			// 
			// rbnAll
			// 
			resources.ApplyResources(rbnAll, "rbnAll");
			rbnAll.Checked = true;
			rbnAll.Name = "rbnAll";
			rbnAll.TabStop = true;
			rbnAll.UseVisualStyleBackColor = true;
			rbnAll.CheckedChanged += new System.EventHandler(rbButtonCheckedChanged);
			// 
			// chkMergeGroups
			// 
			resources.ApplyResources(chkMergeGroups, "chkMergeGroups");
			chkMergeGroups.Checked = true;
			chkMergeGroups.CheckState = System.Windows.Forms.CheckState.Checked;
			chkMergeGroups.Name = "chkMergeGroups";
			chkMergeGroups.UseVisualStyleBackColor = true;
			// 
			// He7ImportDialog
			// 
			AcceptButton = btnOk;
			resources.ApplyResources(this, "$this");
			CancelButton = btnCancel;
			Controls.Add(chkMergeGroups);
			Controls.Add(btnHelp);
			Controls.Add(btnCancel);
			Controls.Add(grbModes);
			Controls.Add(btnOk);
			Controls.Add(lblSelectDatabase);
			Controls.Add(fpcDatabaseFileName);
			Name = "He7ImportDialog";
			grbModes.ResumeLayout(false);
			grbModes.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
