using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.Controls;
using FOG.Project.HystemExtran7.Project;
using FOG.Common.UI;
using FOG.Project.HystemExtran7.DataTransferWizard.Wizard;
using FOG.Project.HystemExtran7.Properties;
using ApplicationContext = FOG.Common.ApplicationContext;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents
{
	/// <summary>
	/// Class, which represents the GALMEVIK raster clip dialog logic.
	/// </summary>
	public partial class GalmevikRasterClipperDialog : StandardApplicationDialog
	{
		#region fields

		private readonly bool m_modelBoundaryExists;
		readonly IFogStructure m_structure;

		
		#endregion

		#region constructors

		/// <summary>
		/// Creates the dialog for the given structure.
		/// </summary>
		public GalmevikRasterClipperDialog(IFogStructure structure) : this()
		{
			m_structure = structure;

            // Read once at construction. Without a structure this stays false, so using the
            // default boundaries always leads to the question in Validate.
            m_modelBoundaryExists = m_structure != null && m_structure["Boundaries"].FeatureCount > 0;

			// Fill working directories by default in case of available structure.
			if (m_structure != null)
			{
				var binDirectory = m_structure.Project.GetWorkspace2D();
				// Input and output both start at the 2D workspace, and the scenario list below is
				// filled from this input path.
				folderPathControlInputDirectory.Text = folderPathControlOutputDirectory.Text = binDirectory;
			}

			// Fill scenario combo.
			FillComboScenarios();
		}

		/// <summary>
		/// Default CTor.
		/// </summary>
		public GalmevikRasterClipperDialog()
		{
			InitializeComponent();

			DialogHelpCode = FogHelpCodes.ClipGalmevikRaster;
        }

		#endregion
        protected override void OnLoad(EventArgs e)
        {
            // Keeps the panel state in line with the checkbox, whose change handler only runs on
            // later toggles.
            pnlClipLayer.Enabled = chkClipLayer.Checked;
            // The layer combo gets its map here, since it starts with none.
            comboLayer.Map = ApplicationContext.Current.DefaultMapContext.Map;
            base.OnLoad(e);
        }

        #region UI event handlers

        private void btnHelp_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

        private void chkClipLayer_CheckedChanged(object sender, EventArgs e)
        {
            pnlClipLayer.Enabled = chkClipLayer.Checked;
        }

        #endregion

        #region private helpers

        /// <summary>
        /// Fills combo scenarios regarding to specified input directory.
        /// </summary>
        private void FillComboScenarios()
		{
			var uiHelpers = new List<UiHelper<EScenario>>();

			var dict = new Dictionary<EScenario, string>
			{
				{ EScenario.EreignisSeltenNichtVerschlammt, Resources.SCENARIO_NOT_SILTED_RARE },
				{ EScenario.EreignisAussergewoehnlichNichtVerschlammt, Resources.SCENARIO_NOT_SILTED_EXCEPTIONAL },
				{ EScenario.EreignisSeltenVerschlammt, Resources.SCENARIO_SILTED_RARE },
				{ EScenario.EreignisAussergewoehnlichVerschlammt, Resources.SCENARIO_SILTED_EXCEPTIONAL },
				{ EScenario.VolumenbildungVersagen, Resources.SCENARIO_SILTED_EXTREME }
			};

			// Only scenarios with rasters in the input folder are offered. With none, the combo is
			// empty, Scenario is null and Validate rejects the input.
			foreach (var scenario in dict.Keys)
			{
				if (ContainsScenario(scenario))
				{
					uiHelpers.Add(new UiHelper<EScenario>
					{
						Value = scenario,
						Name = dict[scenario]
					});
				}
			}

			cmbScenario.DataSource = uiHelpers;
			cmbScenario.DisplayMember = nameof(UiHelper<EScenario>.Name);
			cmbScenario.ValueMember = nameof(UiHelper<EScenario>.Value);
		}

		/// <summary>
		/// Gets a bool, which indicates wheter the given input directory path contains specified <paramref name="scenario"/>.
		/// </summary>
		/// <param name="scenario">EScenario-Object</param>
		/// <returns>
		/// TRUE if rasters of the scenario are found.
		/// FALSE otherwise.
		/// </returns>
		private bool ContainsScenario(EScenario scenario)
		{
			// An empty or missing input folder yields no scenarios instead of an exception.
			if (string.IsNullOrEmpty(InputDirectoryPath))
			{
				return false;
			}

			if (!Directory.Exists(InputDirectoryPath))
			{
				return false;
			}

			return FlexibleRasterPrefixProvider.ContainsScenario(InputDirectoryPath, scenario);
		}

		#endregion

		#region public properties

		/// <summary>
		/// Gets an EScenario-Object.
		/// </summary>
		public EScenario? Scenario => ((UiHelper<EScenario>) cmbScenario.SelectedItem)?.Value;

		/// <summary>
		/// Gets a string, which represents the input directory path.
		/// </summary>
		public string InputDirectoryPath => folderPathControlInputDirectory.Text;

		/// <summary>
		/// Gets a string, which represents the output directory path.
		/// </summary>
		public string OutputDirectoryPath => folderPathControlOutputDirectory.Text;

		/// <summary>
		/// Gets a string, which represents the output geodatabase name.
		/// </summary>
		public string OutputGeodatabaseName => txtOutputGeodatabaseName.Text;

		/// <summary>
		/// Gets a bool, which indicates wheter the clip layer should be taken from user or default boundaries should be used.
		/// </summary>
		public bool UserDefinedClipLayer => chkClipLayer.Checked;

		/// <summary>
		/// Gets an IFeatureLayer-Object, which represents the clip layer.
		/// </summary>
		public IFeatureLayer ClipLayer => comboLayer.SelectedLayer as IFeatureLayer;
		#endregion

		#region control event handlers

		private void folderPathControlInputDirectory_OnFolderPathChanged(string newPath)
		{
			// A new input folder can hold different scenarios, so the list and its selection are
			// rebuilt.
			FillComboScenarios();
		}
		private void btnOk_Click(object sender, EventArgs e)
		{
			
			// On failure DialogResult stays unset, so the dialog remains open for corrections.
			if (Validate())
			{
				DialogResult = DialogResult.OK;
			}
		}

		#endregion

		#region validation

		/// <summary>
		/// Checks provided user input and gets a bool, which indicates wheter the validation passes or not.
		/// </summary>
		/// <returns>
		/// TRUE if validation passes successfully.
		/// </returns>
		private bool Validate()
		{
			if (!Scenario.HasValue)
			{
				MessageBox.Show(this, Resources.NO_INPUT_DIRECTORY_WITH_SCENARIOS);
				return false;
			}

			if (!Directory.Exists(OutputDirectoryPath))
			{
				MessageBox.Show(this, string.Format(Resources.DIRECTORY_DOES_NOT_EXIST, OutputDirectoryPath));
				return false;
			}

			if (string.IsNullOrEmpty(OutputGeodatabaseName))
			{
				MessageBox.Show(this, Resources.NO_GEODATABASE_NAME_PROVIDED);
				return false;
			}

			// The geodatabase is a folder under the output directory; an existing one is rejected
			// rather than reused.
			var outputDirectoryPath = Path.Combine(OutputDirectoryPath, OutputGeodatabaseName);
			if (Directory.Exists(outputDirectoryPath))
			{
				MessageBox.Show(this, string.Format(Resources.DIRECTORY_ALREADY_EXISTS, outputDirectoryPath));
				return false;
			}

			// Passes without asking only when a chosen clip layer has at least one feature, or
			// when default boundaries are used and the structure has some. A checked box with no
			// layer or an empty one falls through to the Yes/No question, and only Yes returns
			// true.
			return UserDefinedClipLayer && ClipLayer != null && ClipLayer.FeatureClass.FeatureCount(null) >= 1
				   || !UserDefinedClipLayer && m_modelBoundaryExists
				   || MessageBox.Show(this, Resources.NO_BOUNDARY_EXISTS_COPY_QUESTION, FOG.Common.Properties.Resources.QUESTION_CAPTION, MessageBoxButtons.YesNo) == DialogResult.Yes;
		}

		#endregion
	}
}
