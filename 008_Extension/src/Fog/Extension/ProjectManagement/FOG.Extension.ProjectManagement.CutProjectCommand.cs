/*
 * Implements a toolbar command that cuts the current project through the project repository. The
 * command is enabled only when at least one feature layer of the project has a non-empty
 * selection. Before cutting, it keeps a reference to the current project. If the cut fails, it
 * warns the user and reopens that project. If the cut succeeds but no project is current
 * afterwards, it reopens the saved one as well. Project-management exceptions show only their
 * message, and any other exception shows its full text as an error.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;
using FOG.Common;
using FOG.Extension.Properties;
using FOG.Interfaces;
using FOG.Project;
using FOG.Project.ProjectManagement;
using Fog.Extension.Impl;

namespace FOG.Extension.ProjectManagement
{
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("4964A8D1-ACF0-4274-BB73-D57AF60F0693")]
	[ComVisible(true)]
	[ProgId("FOG.Extension.ProjectManagement.CutProjectCommand")]
	public sealed class CutProjectCommand : FogMxCommand
	{
		// Constructors
	    public CutProjectCommand()
		{
			BitmapName = "FOG.Extension.ProjectManagement.res.CutProjectCommand.bmp";
			ResetCategory();
			ResetCaptionMessageTooltip();

			m_commandName = "ProjectManagement_CutProjectCommand";
		}

		public override void ResetCaptionMessageTooltip()
		{
			SetCaptionMessageTooltip(ProjectTypes.Unknown,
				Resources.CUT_PROJECT_COMMAND);
		}

		protected override void OnClicked()
		{
			try
			{
				// store current project to be able to restore it if cutting
				// operation would fail
				IFogProject currentProject = Extension.ProjectRepository.CurrentProject;

				// A false result means the cut did not succeed, so the saved project is reopened
				// after the warning.
				if (!Extension.ProjectRepository.CutProject(currentProject))
				{
					Context.ShowWarningMessage(
						FOG.Common.Properties.Resources.ERROR_CANT_CUT_PROJECT);

					// reopen the project
					Extension.ProjectRepository.OpenProject(currentProject);
				}
				else if (Extension.ProjectRepository.CurrentProject == null)
				{
                    // Reopens only if a project was current before the click; with none, nothing
                    // is restored.
                    if (currentProject != null)
                    {
                        Extension.ProjectRepository.OpenProject(currentProject);
                    }
				}
			}
			catch (FogProjectManagementException ex)
			{
				Context.ShowWarningMessage(ex.Message);
			}
			catch (Exception ex)
			{
				Context.ShowErrorMessage(ex.ToString());
			}
		}

		protected override bool IsEnabled()
		{
            // Reads the structure once so the null check and the query use the same object.
            IFogStructure structure = CurrentProjectStructure;
            if (base.IsEnabled() && structure != null)
			{
                try
                {
                    // Keeps only elements flagged as feature layers whose `ESRIFeatureLayer` is
                    // not null.
                    var features = from element in structure.Elements
                                   where element.IsFeatureLayer
                                   select new { element, layer = element.ESRIFeatureLayer } into e
                                   where e.layer != null
                                   select e.layer;

                    // `Any` stops at the first layer with a selection; any exception from the
                    // query leaves the command disabled.
                    return features.Any(layer => CartoUtils.HasNotEmptySelection(layer));
                }
                catch (Exception)
                {
                }
			}
			return false;
		}
	}
}
