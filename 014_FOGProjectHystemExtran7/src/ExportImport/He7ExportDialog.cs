/*
 * Shows the settings for exporting the project structure to a database file with the .idbm
 * extension and hands the choices back to the caller. The caller may preset SelectedMode and
 * InitialDirectory before showing the form. OnLoad copies the mode onto the radio buttons, and
 * OnFormClosed copies the checked button and the file path back into the properties. Whenever the
 * path changes, AdjustOkButtonEnabled rechecks it and limits the export modes to match.
 * SpecialExportOptions reads the option check boxes and the group filter when it is accessed.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters;
using FOG.Project.HystemExtran7.GroupFiltering;
using FOG.Project.HystemExtran7.GroupFiltering.Controls;
using FOG.Project.HystemExtran7.Properties;
using FOG.Common;

namespace FOG.Project.HystemExtran7.ExportImport
{
	internal sealed class He7ExportDialog : StandardApplicationDialog
	{
		private readonly He7GroupFilterStrategy m_groupFilterStrategy;
		private IContainer components;
		private Button btnHelp;
		private RadioButton rbnNewElements;
		private RadioButton rbnUpdate;
		private RadioButton rbnNewOrReplace;
		private Button btnCancel;
		private RadioButton rbnAll;
		private GroupBox grbModes;
		private Button btnOk;
		private Label lblSelectDatabase;
		private Common.Controls.FilePathControl fpcDatabaseFileName;
		private GroupBox grbOptions;
		private CheckBox chkIgnoreAreasWithoutAssignment;
		private CheckBox chkIgnoreAreasWithoutRunoffParameterSet;
		private He7GroupFilterControl cmbGroup;
		private Label label1;
		
		/// <summary>
		/// InitializeComponent must run first. It creates cmbGroup, which the strategy keeps as its
		/// combobox. It also resets the extension and file type name to empty, so those two values
		/// have to be set afterwards.
		/// </summary>
		public He7ExportDialog(IFogStructure structure)
		{
			SelectedMode = He7NativeImportExportMode.All;
			InitializeComponent();
			DialogHelpCode = FogHelpCodes.NetExportDialog;
			m_groupFilterStrategy = new He7GroupFilterStrategy(structure)
			                        	{Combobox = cmbGroup};
			fpcDatabaseFileName.DefaultExtension = ".idbm";
			fpcDatabaseFileName.FileTypeName = Resources.HE_MODEL;
		}

		public He7NativeImportExportMode SelectedMode { get; set; }

		/// <summary>
		/// A new options object is built on every read from the current check box states and the
		/// selected group, so reading it after the form closes reflects the user's final choices.
		/// The third argument is fixed at false.
		/// </summary>
		public IHe7SpecialExportOptions SpecialExportOptions
		{
			get
			{
				var options = new ExportToHe7SpecialOptions(chkIgnoreAreasWithoutAssignment.Checked,
				                                            chkIgnoreAreasWithoutRunoffParameterSet.Checked, false,
				                                            m_groupFilterStrategy.SelectedGroup);
				return options;
			}
		}

		public string SelectedFileName { get; set; }

		public string InitialDirectory { private get; set; }

		/// <summary>
		/// The group filter is initialised here rather than in the constructor, so the form is
		/// loading when it fills cmbGroup. Any mode outside the four listed values falls back to
		/// All.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			m_groupFilterStrategy.Initialize();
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
			// The keys are handled only when the form is shown modelessly. A modal form relies on
			// AcceptButton and CancelButton instead.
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
		/// This runs on every close, Cancel included, so callers must check DialogResult before
		/// using SelectedMode or SelectedFileName.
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
		}

		/// <summary>
		/// An empty or unusable path disables OK and enables every mode. A path to a new file
		/// allows only NewOrReplace, because there is nothing to update. For example, a missing
		/// file in a writable folder gets NewOrReplace forced on and OK enabled. An existing file
		/// makes all four modes available again.
		/// </summary>
		private void AdjustOkButtonEnabled()
		{
			string fileName = fpcDatabaseFileName.FilePath;
			if (string.IsNullOrEmpty(fileName) || !IsValidFilePath(fileName))
			{
				btnOk.Enabled = false;
				AdjustExportModes(false);
				return;
			}
			AdjustExportModes(!File.Exists(fileName));
			btnOk.Enabled = rbnAll.Checked || rbnNewElements.Checked || rbnNewOrReplace.Checked || rbnUpdate.Checked;
		}
		
		/// <summary>
		/// For a file that doesn't exist yet, the check creates it and deletes it again. Any
		/// exception from that, such as a bad path or a folder without write access, yields false.
		/// </summary>
		private bool IsValidFilePath(string path)
		{
			try
			{
				if (File.Exists(path))
				{
					return true;
				}
				using (var stream = File.Create(path))
				{
					stream.Close();
				}
				File.Delete(path);
				return true;
			} catch { }
			return false;
		}

		/// <summary>
		/// Enabled is reset both ways, so choosing an existing file after a new one unlocks the
		/// modes again.
		/// </summary>
		private void AdjustExportModes(bool onlyReplace)
		{
			if (onlyReplace)
			{
				rbnNewOrReplace.Checked = true;
			}
			rbnNewElements.Enabled = 
				rbnUpdate.Enabled = 
					rbnAll.Enabled = !onlyReplace;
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
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(He7ExportDialog));
			btnHelp = new System.Windows.Forms.Button();
			rbnNewElements = new System.Windows.Forms.RadioButton();
			rbnUpdate = new System.Windows.Forms.RadioButton();
			rbnNewOrReplace = new System.Windows.Forms.RadioButton();
			btnCancel = new System.Windows.Forms.Button();
			rbnAll = new System.Windows.Forms.RadioButton();
			grbModes = new System.Windows.Forms.GroupBox();
			btnOk = new System.Windows.Forms.Button();
			lblSelectDatabase = new System.Windows.Forms.Label();
			fpcDatabaseFileName = new FOG.Common.Controls.FilePathControl();
			grbOptions = new System.Windows.Forms.GroupBox();
			chkIgnoreAreasWithoutRunoffParameterSet = new System.Windows.Forms.CheckBox();
			chkIgnoreAreasWithoutAssignment = new System.Windows.Forms.CheckBox();
			cmbGroup = new He7GroupFilterControl();
			label1 = new System.Windows.Forms.Label();
			grbModes.SuspendLayout();
			grbOptions.SuspendLayout();
			SuspendLayout();
			// 
			// btnHelp
			// 
			resources.ApplyResources(btnHelp, "btnHelp");
			btnHelp.CausesValidation = false;
			btnHelp.Name = "btnHelp";
			btnHelp.UseVisualStyleBackColor = true;
			btnHelp.Click += new System.EventHandler(btnHelp_Click);
			// 
			// rbnNewElements
			// 
			resources.ApplyResources(rbnNewElements, "rbnNewElements");
			rbnNewElements.Name = "rbnNewElements";
			rbnNewElements.UseVisualStyleBackColor = true;
			// 
			// rbnUpdate
			// 
			resources.ApplyResources(rbnUpdate, "rbnUpdate");
			rbnUpdate.Name = "rbnUpdate";
			rbnUpdate.UseVisualStyleBackColor = true;
			// 
			// rbnNewOrReplace
			// 
			resources.ApplyResources(rbnNewOrReplace, "rbnNewOrReplace");
			rbnNewOrReplace.Checked = true;
			rbnNewOrReplace.Name = "rbnNewOrReplace";
			rbnNewOrReplace.TabStop = true;
			rbnNewOrReplace.UseVisualStyleBackColor = true;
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
			// rbnAll
			// 
			resources.ApplyResources(rbnAll, "rbnAll");
			rbnAll.Name = "rbnAll";
			rbnAll.UseVisualStyleBackColor = true;
			// 
			// grbModes
			// 
			grbModes.Controls.Add(rbnNewElements);
			grbModes.Controls.Add(rbnUpdate);
			grbModes.Controls.Add(rbnNewOrReplace);
			grbModes.Controls.Add(rbnAll);
			resources.ApplyResources(grbModes, "grbModes");
			grbModes.Name = "grbModes";
			grbModes.TabStop = false;
			// 
			// btnOk
			// 
			resources.ApplyResources(btnOk, "btnOk");
			btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnOk.Name = "btnOk";
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += new System.EventHandler(btnOk_Click);
			// 
			// lblSelectDatabase
			// 
			resources.ApplyResources(lblSelectDatabase, "lblSelectDatabase");
			lblSelectDatabase.Name = "lblSelectDatabase";
			// 
			// fpcDatabaseFileName
			// 
			fpcDatabaseFileName.AllowNotExistingFiles = true;
			resources.ApplyResources(fpcDatabaseFileName, "fpcDatabaseFileName");
			fpcDatabaseFileName.DefaultExtension = "";
			fpcDatabaseFileName.FilePath = "";
			fpcDatabaseFileName.FileTypeName = "";
			fpcDatabaseFileName.IsSaveDialog = false;
			fpcDatabaseFileName.Name = "fpcDatabaseFileName";
			fpcDatabaseFileName.OnFilePathChanged += new FOG.Common.Controls.FilePathChanged(fpcDatabaseFileName_OnFilePathChanged);
			// 
			// grbOptions
			// 
			grbOptions.Controls.Add(chkIgnoreAreasWithoutRunoffParameterSet);
			grbOptions.Controls.Add(chkIgnoreAreasWithoutAssignment);
			resources.ApplyResources(grbOptions, "grbOptions");
			grbOptions.Name = "grbOptions";
			grbOptions.TabStop = false;
			// 
			// chkIgnoreAreasWithoutRunoffParameterSet
			// 
			resources.ApplyResources(chkIgnoreAreasWithoutRunoffParameterSet, "chkIgnoreAreasWithoutRunoffParameterSet");
			chkIgnoreAreasWithoutRunoffParameterSet.Checked = true;
			chkIgnoreAreasWithoutRunoffParameterSet.CheckState = System.Windows.Forms.CheckState.Checked;
			chkIgnoreAreasWithoutRunoffParameterSet.Name = "chkIgnoreAreasWithoutRunoffParameterSet";
			chkIgnoreAreasWithoutRunoffParameterSet.UseVisualStyleBackColor = true;
			// 
			// chkIgnoreAreasWithoutAssignment
			// 
			resources.ApplyResources(chkIgnoreAreasWithoutAssignment, "chkIgnoreAreasWithoutAssignment");
			chkIgnoreAreasWithoutAssignment.Checked = true;
			chkIgnoreAreasWithoutAssignment.CheckState = System.Windows.Forms.CheckState.Checked;
			chkIgnoreAreasWithoutAssignment.Name = "chkIgnoreAreasWithoutAssignment";
			chkIgnoreAreasWithoutAssignment.UseVisualStyleBackColor = true;
			// 
			// cmbGroup
			// 
			cmbGroup.AllowResizeDropDown = true;
			cmbGroup.ControlSize = new System.Drawing.Size(121, 97);
			cmbGroup.DropSize = new System.Drawing.Size(121, 106);
			cmbGroup.GroupFilterCollection = null;
			resources.ApplyResources(cmbGroup, "cmbGroup");
			cmbGroup.Name = "cmbGroup";
			cmbGroup.SupportsSelection = false;
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// He7ExportDialog
			// 
			AcceptButton = btnOk;
			resources.ApplyResources(this, "$this");
			CancelButton = btnCancel;
			Controls.Add(label1);
			Controls.Add(cmbGroup);
			Controls.Add(grbOptions);
			Controls.Add(fpcDatabaseFileName);
			Controls.Add(btnHelp);
			Controls.Add(btnCancel);
			Controls.Add(grbModes);
			Controls.Add(btnOk);
			Controls.Add(lblSelectDatabase);
			Name = "He7ExportDialog";
			grbModes.ResumeLayout(false);
			grbModes.PerformLayout();
			grbOptions.ResumeLayout(false);
			grbOptions.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
