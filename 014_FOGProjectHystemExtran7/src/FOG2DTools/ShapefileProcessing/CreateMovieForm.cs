/*
 * Collects settings for exporting time-step images from the focused map of the ArcMap document.
 * The constructor walks the layer tree, keeps composite layers whose name equals the timesteps
 * group-layer resource, and lists them in a drop-down whose indexes line up with m_dataSource. OK
 * closes the dialog only after ValidateParameters accepts the output directory and image folder
 * name, and the caller then reads the public properties. Range is parsed again on every read and
 * throws FogValidationException for malformed text.
 */
#region Using directives

using FOG.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using FOG.Interfaces;
using FOG.Common.Controls;

using ESRI.ArcGIS.Carto;
using FOG.Project.HystemExtran7.Project;
using FOG.Project.HystemExtran7.Properties;
using FOG.Project.Objects;

#endregion

namespace FOG.Project.HystemExtran7.FOG2DTools.ShapefileProcessing
{
    internal class CreateMovieForm : StandardApplicationDialog
    {
		/// <summary>
		/// Holds the matching layers in the same order as the combo items, so the combo's
		/// SelectedIndex indexes straight into this list.
		/// </summary>
		private readonly List<LayerInfo> m_dataSource;
        private readonly IFogStructure m_structure;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ComboBox cmbGroupLayer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private FOG.Common.FogNumericControl numResolution;
        private System.Windows.Forms.TextBox txtOutputDirectory;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtImageFolderName;
        private System.Windows.Forms.Label lblImageDirectoryName;
        private System.Windows.Forms.Label lblOutputDirectoryPath;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.TextBox txtRange;
        private System.Windows.Forms.Label lblRange;
        private System.Windows.Forms.CheckBox chkVisualizeVelocity;
        private System.Windows.Forms.GroupBox gbVelocityLayer;
        private System.Windows.Forms.RadioButton rbPointVelocityLayer;
        private System.Windows.Forms.RadioButton rbLabelVelocityLayer;
        private System.Windows.Forms.CheckBox chkRasterVisualization;

        public CreateMovieForm(IFogStructure structure)
        {
            m_structure = structure;
            InitializeComponent();
            // The CheckedChanged handler only runs on later changes, so the group box is synced
            // once here with the initial check state.
            gbVelocityLayer.Enabled = chkVisualizeVelocity.Checked;
			DialogHelpCode = FogHelpCodes.AnimationExportImages;

            // Assumes the application document is an IMxDocument and searches only its focus map.
            IMap map = ((ESRI.ArcGIS.ArcMapUI.IMxDocument) structure.Application.Document).FocusMap;
			m_dataSource = new List<LayerInfo>();
			for (int i = 0; i < map.LayerCount; i++)
			{
				m_dataSource.AddRange(
					getLayerInfoRecursively(map.get_Layer(i), null, ""));
			}
			foreach (LayerInfo layerInfo in m_dataSource)
				cmbGroupLayer.Items.Add(layerInfo.DisplayName);

            // DropDownList forbids typed text, so SelectedIndex is either -1 or a valid index.
            cmbGroupLayer.DropDownStyle = ComboBoxStyle.DropDownList;
            // With no matching layer nothing is selected, and SelectedLayer then returns null.
            if (cmbGroupLayer.Items.Count > 0) 
				cmbGroupLayer.SelectedIndex = 0;
        }

		/// <summary>
		/// Non-composite layers end the recursion and add nothing. Display names grow as a path, so
		/// group A holding group B yields "/A/B". A matching layer is added before its descendants,
		/// and every LayerInfo links to its enclosing composite's LayerInfo even when that
		/// composite did not match.
		/// </summary>
		private List<LayerInfo> getLayerInfoRecursively(ILayer layer,
			LayerInfo parentLayerInfo, string parentDisplayName)
		{
			List<LayerInfo> list = new List<LayerInfo>();
			if (!(layer is ICompositeLayer))
				return list;

			string displayName = parentDisplayName + "/" + layer.Name;

			LayerInfo layerInfo = new LayerInfo
            {
                Layer = layer, 
                DisplayName = displayName, 
                ParentLayerInfo = parentLayerInfo
            };

			if (layer.Name == Resources.GROUPLAYER_NAME_TIMESTEPS)
				list.Add(layerInfo);

			ICompositeLayer compLayer = (ICompositeLayer) layer;
			for (int i = 0; i < compLayer.Count; i++)
			{
				list.AddRange(
					getLayerInfoRecursively(compLayer.get_Layer(i), layerInfo, displayName));
			}

			return list;
		}

		private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e) 
        {
			// On failure the error was already shown and the dialog stays open.
			if(ValidateParameters()){ DialogResult = DialogResult.OK; }
        }

		public LayerInfo SelectedLayer
		{
			get
			{
				if (cmbGroupLayer.SelectedIndex < 0 
					|| cmbGroupLayer.SelectedIndex > m_dataSource.Count - 1) 
					return null;

				return m_dataSource.ElementAt(cmbGroupLayer.SelectedIndex);
			}
        }

        public int Resolution
        {
            get { return numResolution.IntValue; }
        }

        public string OutputDirectory
        {
            get { return txtOutputDirectory.Text; }
        }

        public string ImageFolderName
        {
            get { return txtImageFolderName.Text; }
        }

		public bool VisualiseVelocity
		{
			get { return chkVisualizeVelocity.Checked; }
		}

		public bool UseLabelVelocityLayer
		{
			get { return rbLabelVelocityLayer.Checked; }
		}

		public bool UseRasterVisualizationForWaterlevels
		{
			get { return chkRasterVisualization.Checked; }
		}

        /// <summary>
        /// Empty text gives null, meaning no range. "3-10" gives (3, 10). Splitting on '-' rejects
        /// negative numbers, since "-1-5" has three parts, and "10-3" is rejected because start
        /// exceeds end. Non-numeric or overflowing parts surface as the same validation exception.
        /// </summary>
        public KeyValuePair<int, int>? Range
		{
			get
			{
				string val = txtRange.Text;
				if (string.IsNullOrEmpty(val)) return null;

				string[] parts = val.Split(new[] { '-' });
				if (parts.Length != 2)
				{
					throw new FogValidationException(Resources.CANNOT_INTERPRET_RANGE_OF_TIMESTEPS);
				}
				int start, end;
				try
				{
					start = Convert.ToInt32(parts[0].Trim());
					end = Convert.ToInt32(parts[1].Trim());
				}
				catch (Exception)
				{
					throw new FogValidationException(Resources.CANNOT_INTERPRET_RANGE_OF_TIMESTEPS);
				}
                if (start > end)
                {
                    throw new FogValidationException(Resources.CANNOT_INTERPRET_RANGE_OF_TIMESTEPS);
                }
                return new KeyValuePair<int, int>(start, end);
			}
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			// The folder browser starts in the project's 2D workspace, and its SelectedPath is
			// copied into the text box after it closes.
			folderBrowserDialog1.SelectedPath = m_structure.Project.GetWorkspace2D();

			folderBrowserDialog1.ShowDialog();
			txtOutputDirectory.Text = folderBrowserDialog1.SelectedPath;
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

		/// <summary>
		/// Checks run in order and stop at the first failure, showing one message. An empty folder
		/// name passes the ASCII test, so the emptiness check after it is what catches it.
		/// </summary>
		private bool ValidateParameters()
		{
			string nonAsciiInfo = Resources.CONTAINS_NON_ASCII_CHARACTERS_TEMPLATE;
			if (!FileSystemContext.Default.DirectoryExists(OutputDirectory))
			{
				CommonUtils.ShowErrorMessage(this, string.Format(Resources.DIRECTORY_DOES_NOT_EXIST,
					"\""+OutputDirectory+"\""));
				return false;
			}
			if (!IsAscii(OutputDirectory)){
				CommonUtils.ShowErrorMessage(this, string.Format(nonAsciiInfo,
					lblOutputDirectoryPath.Text));
				return false;
			}
			if (!IsAscii(ImageFolderName)){
				CommonUtils.ShowErrorMessage(this, string.Format(nonAsciiInfo,
					lblImageDirectoryName.Text));
				return false;
			}
			if (string.IsNullOrEmpty(ImageFolderName))
			{
				CommonUtils.ShowErrorMessage(this, string.Format(Resources.NOT_SPECIFIED_TEMPLATE,
					lblImageDirectoryName.Text));
				return false;
			}

			return true;
		}

		private static bool IsAscii(string value)
		{
			// UTF-8 writes each ASCII character as one byte and any other character as two or
			// more, so the counts match only for pure ASCII: "Straße" has 6 characters but 7
			// bytes.
			return System.Text.Encoding.UTF8.GetByteCount(value) == value.Length;
		}

		private void chkVisualizeVelocity_CheckedChanged(object sender, EventArgs e)
		{
			gbVelocityLayer.Enabled = chkVisualizeVelocity.Checked;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts and layout come from the form's resource file; the resolution defaults to 150
        /// within ±1,000,000, and the point velocity layer starts selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateMovieForm));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmbGroupLayer = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numResolution = new FOG.Common.FogNumericControl(this.components);
            this.txtOutputDirectory = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtImageFolderName = new System.Windows.Forms.TextBox();
            this.lblImageDirectoryName = new System.Windows.Forms.Label();
            this.lblOutputDirectoryPath = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.txtRange = new System.Windows.Forms.TextBox();
            this.lblRange = new System.Windows.Forms.Label();
            this.chkVisualizeVelocity = new System.Windows.Forms.CheckBox();
            this.gbVelocityLayer = new System.Windows.Forms.GroupBox();
            this.rbLabelVelocityLayer = new System.Windows.Forms.RadioButton();
            this.rbPointVelocityLayer = new System.Windows.Forms.RadioButton();
            this.chkRasterVisualization = new System.Windows.Forms.CheckBox();
            this.gbVelocityLayer.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmbGroupLayer
            // 
            resources.ApplyResources(this.cmbGroupLayer, "cmbGroupLayer");
            this.cmbGroupLayer.FormattingEnabled = true;
            this.cmbGroupLayer.Name = "cmbGroupLayer";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // numResolution
            // 
            resources.ApplyResources(this.numResolution, "numResolution");
            this.numResolution.Max = 1000000D;
            this.numResolution.Min = -1000000D;
            this.numResolution.Name = "numResolution";
            this.numResolution.Precision = -1;
            this.numResolution.Value = 150D;
            // 
            // txtOutputDirectory
            // 
            resources.ApplyResources(this.txtOutputDirectory, "txtOutputDirectory");
            this.txtOutputDirectory.Name = "txtOutputDirectory";
            // 
            // folderBrowserDialog1
            // 
            resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtImageFolderName
            // 
            resources.ApplyResources(this.txtImageFolderName, "txtImageFolderName");
            this.txtImageFolderName.Name = "txtImageFolderName";
            // 
            // lblImageDirectoryName
            // 
            resources.ApplyResources(this.lblImageDirectoryName, "lblImageDirectoryName");
            this.lblImageDirectoryName.Name = "lblImageDirectoryName";
            // 
            // lblOutputDirectoryPath
            // 
            resources.ApplyResources(this.lblOutputDirectoryPath, "lblOutputDirectoryPath");
            this.lblOutputDirectoryPath.Name = "lblOutputDirectoryPath";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.CausesValidation = false;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // txtRange
            // 
            resources.ApplyResources(this.txtRange, "txtRange");
            this.txtRange.Name = "txtRange";
            // 
            // lblRange
            // 
            resources.ApplyResources(this.lblRange, "lblRange");
            this.lblRange.Name = "lblRange";
            // 
            // chkVisualizeVelocity
            // 
            resources.ApplyResources(this.chkVisualizeVelocity, "chkVisualizeVelocity");
            this.chkVisualizeVelocity.Name = "chkVisualizeVelocity";
            this.chkVisualizeVelocity.UseVisualStyleBackColor = true;
            this.chkVisualizeVelocity.CheckedChanged += new System.EventHandler(this.chkVisualizeVelocity_CheckedChanged);
            // 
            // gbVelocityLayer
            // 
            resources.ApplyResources(this.gbVelocityLayer, "gbVelocityLayer");
            this.gbVelocityLayer.Controls.Add(this.rbLabelVelocityLayer);
            this.gbVelocityLayer.Controls.Add(this.rbPointVelocityLayer);
            this.gbVelocityLayer.Name = "gbVelocityLayer";
            this.gbVelocityLayer.TabStop = false;
            // 
            // rbLabelVelocityLayer
            // 
            resources.ApplyResources(this.rbLabelVelocityLayer, "rbLabelVelocityLayer");
            this.rbLabelVelocityLayer.Name = "rbLabelVelocityLayer";
            this.rbLabelVelocityLayer.UseVisualStyleBackColor = true;
            // 
            // rbPointVelocityLayer
            // 
            resources.ApplyResources(this.rbPointVelocityLayer, "rbPointVelocityLayer");
            this.rbPointVelocityLayer.Checked = true;
            this.rbPointVelocityLayer.Name = "rbPointVelocityLayer";
            this.rbPointVelocityLayer.TabStop = true;
            this.rbPointVelocityLayer.UseVisualStyleBackColor = true;
            // 
            // chkRasterVisualization
            // 
            resources.ApplyResources(this.chkRasterVisualization, "chkRasterVisualization");
            this.chkRasterVisualization.Name = "chkRasterVisualization";
            this.chkRasterVisualization.UseVisualStyleBackColor = true;
            // 
            // CreateMovieForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkRasterVisualization);
            this.Controls.Add(this.gbVelocityLayer);
            this.Controls.Add(this.chkVisualizeVelocity);
            this.Controls.Add(this.lblRange);
            this.Controls.Add(this.txtRange);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.lblOutputDirectoryPath);
            this.Controls.Add(this.lblImageDirectoryName);
            this.Controls.Add(this.txtImageFolderName);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.txtOutputDirectory);
            this.Controls.Add(this.numResolution);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbGroupLayer);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Name = "CreateMovieForm";
            this.gbVelocityLayer.ResumeLayout(false);
            this.gbVelocityLayer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
