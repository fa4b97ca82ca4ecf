using System;
using System.Windows.Forms;

using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.HystemExtran7.FOG2DTools.Export
{
    /// <summary>
    /// Dialog to set parameters for the export of the model definition.
    /// </summary>
    internal partial class ExportModelDefinitionDialog : StandardApplicationDialog
	{
		/// <summary>
		/// Constructor in which default values are set
		/// </summary>
		/// <param name="exportManager"></param>
		public ExportModelDefinitionDialog(ModelDefinitionExportManager exportManager)
		{
			InitializeComponent();

			DialogHelpCode = FogHelpCodes.ExportModelDefinition;
            // Must follow InitializeComponent, which creates the text box; set earlier, the
            // reference would still be null.
            textBoxModelDefinitionName.Text = Properties.Resources.DEFAULT_MODEL_DEFINITION_NAME;
            m_exportManager = exportManager;
		}

		/// <summary>
		/// OK button click event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOk_Click(object sender, EventArgs e)
		{
			// The manager is only written here, so Cancel or closing the window leaves its
			// previous settings untouched.
			m_exportManager.UseBuildings = checkBoxBuildings.Checked;
		    m_exportManager.BuildingsAsElevation = chkBuildingsAsElevation.Checked;
			m_exportManager.UseBreaklines = checkBoxBreaklines.Checked;
			m_exportManager.Use2DGroundtypeAreas = checkBox2DGroundtypeAreas.Checked;
			m_exportManager.UseStreetInlets = checkBoxInlets.Checked;
			m_exportManager.UseMeasures = checkBoxMeasures.Checked;
			m_exportManager.Use2DHystemAreas = chkHystem2D.Checked;
			m_exportManager.UseSpecialResolutionZones = chkSpecialResolutionZones.Checked;
		    m_exportManager.UseControlSections = chkControlSections.Checked;
            m_exportManager.UseBoundaryConditions = chkBoundaryCondtions.Checked;
            // The name is passed on as typed; an empty or blank name is not rejected here.
            m_exportManager.ModelDefinitionName = textBoxModelDefinitionName.Text;

			// Setting DialogResult on a modal dialog closes it and returns this value to the
			// caller.
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Cancel button click event handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Button click event to show help
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnHelp_Click(object sender, EventArgs e)
		{

			ShowHelp();
		}
	}
}
