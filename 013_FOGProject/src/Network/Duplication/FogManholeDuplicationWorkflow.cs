/*
 * Decides whether manhole duplication along a selected path is available and then runs it.
 * CanPerform needs Manhole and Pipe elements that are feature classes with layers, and it needs
 * the current project to be in editing. Perform checks the selection counts, collects the
 * selection into a network path, and checks the counts again on that path. It then asks the
 * network to duplicate the manholes and refreshes the map. Problems found before duplication are
 * reported through the context and end the call early.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.Framework;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Common.Controls;
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Network.Duplication
{
	/// <summary>
	/// Workflow for copying/duplicating manholes which encloses path network.
	/// </summary>
	public class FogManholeDuplicationWorkflow
	{
		/// <summary>
		/// Structure which holds valiable layers for the project.
		/// </summary>
		public IFogStructure Structure { get; set; } 


		public bool CanPerform(IBelnoTra extension)
		{
			// A missing extension or Structure yields false instead of an exception.
			if (extension == null || Structure == null)
				return false;

			IFogElement manholesElement = Structure["Manhole"];
			IFogElement pipesElement = Structure["Pipe"];
			
			if (manholesElement == null || pipesElement == null)
				return false;

			return manholesElement.IsFeatureClass && manholesElement.ESRIFeatureLayer != null
			       && pipesElement.IsFeatureClass && pipesElement.ESRIFeatureLayer != null
			       && extension.Editor.IsEditingCurrentProject;
		}

		public void Perform(ApplicationContext context)
		{
			if (context == null)
				throw new ArgumentNullException("context");
			if (Structure == null)
				throw new InvalidOperationException("Structure is not initialized");

			IFogElement manholesElement = Structure["Manhole"];
			IFogElement pipesElement = Structure["Pipe"];

			// A selection needs at least three manholes and two pipes; smaller selections get an
			// info message and stop here, before the path is collected.
			if (manholesElement.SelectedFeatureCount < 3 || pipesElement.SelectedFeatureCount < 2)
			{
				context.ShowInfoMessage(Resources.NOT_ENOUGH_SELECTION_TO_COPY_MANHOLES);
				return;
			}

			Structure.ObjectGroupFactory.DisposeAllFogObjects();

			IFogNetworkPath pathSelection;

			try
			{
				// check FogManholeDuplicator::Validate() - this is for general purposes only
				pathSelection = Structure.Network.CollectSelectionToNetworkPath(null, false);
			}
			catch (FogValidationException fgvex)
			{
				context.ShowWarningMessage(fgvex.Message);
				return;
			}
			catch (Exception ex)
			{
				context.ShowUnknownErrorMessage(ex);
				return;
			}

			// NOTE: This may also be checked inside FogManholeDuplicator.DuplicateManholes 
			if (pathSelection.Pipes.Count < 2 || pathSelection.Manholes.Count < 3)
			{
				context.ShowInfoMessage(Resources.NOT_ENOUGH_SELECTION_TO_COPY_MANHOLES);
				return;
			}

			Structure.Network.DuplicateManholes(pathSelection);
			context.DefaultMapContext.UpdateMapCacheIfRequired();
			context.DefaultMapContext.Refresh();
		}
	}
}
