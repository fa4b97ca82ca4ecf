/*
 * Asks the user for the laser scan input and output, and exports the model boundary to
 * clip_boundaries.xml in the project's 2D workspace. It then starts the clipper process with those
 * paths and registers it with the 2D process manager window. Start failures are shown as an error
 * message instead of being thrown.
 */
using System.IO;
using System.Windows.Forms;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.FOG2DTools.Export;
using FOG.Project.HystemExtran7.Project;

namespace FOG.Project.HystemExtran7.FOG2DTools.LaserscanTools
{
	public class LaserscanClipManager
	{
		private readonly IFogStructure m_structure;
		private readonly FOG.Common.ApplicationContext m_appContext;

		public LaserscanClipManager(IFogStructure structure)
		{
			m_structure = structure;
			m_appContext = new FOG.Common.ApplicationContext(m_structure.Application);
		}

		public void ClipElevationDataToModelBoundary()
		{
			var dialog = new ClipLaserscanDataToModelBoundaryForm(m_structure.Project);
			// Cancelling the dialog exports nothing and starts no process.
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			string inputDirectoryPath = dialog.InputDirectoryPath;
			string outputDirectoryName = dialog.OutputDirectoryName;
			dialog.Close();

			var exportManager = new ModelDefinitionExportManager(m_structure);
			string workspace2DPath = m_structure.Project.GetWorkspace2D();
			exportManager.ExportBoundary(workspace2DPath, "clip_boundaries.xml");
			// The path is rebuilt from the same folder and file name passed to ExportBoundary, so
			// the two must stay in step.
			string boundaryFilePath = Path.Combine(workspace2DPath, "clip_boundaries.xml");

			StartClipProcess(inputDirectoryPath, outputDirectoryName, boundaryFilePath);
		}

		private bool StartClipProcess(string inputDirectoryPath, string outputDirectoryName,
			string boundaryFilePath)
		{
			string clipperExecutable = "";
			try
			{
				var clipProcessStarter = new ClipProcessStarter(inputDirectoryPath, outputDirectoryName,
					boundaryFilePath);
				// Read before Start so the error message can name the executable; if the
				// constructor throws, the name stays empty.
				clipperExecutable = clipProcessStarter.MyExeNamePublic;
				clipProcessStarter.Start();
				// Only reached when Start did not throw, so a process that failed to start is not
				// added to the window.
				Fog2DProcessManagerFormProvider.Instance.ProcessManagerWindow.AddProcessStarter(clipProcessStarter);
			}
			catch (System.Exception ex)
			{
				m_appContext.ShowErrorMessage("Error when starting " + clipperExecutable + ": " + ex.Message);
				return false;
			}
			return true;
		}
	}
}
