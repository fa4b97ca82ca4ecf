/*
 * Collects connection and pipe row changes during an area-based assignment model import, then
 * applies them together. Each register call passes the element and its row buffer to two batch
 * helpers made in the constructor. ImportModel first synchronizes connection points against the
 * structure and importer cache, then refreshes every assignment, so all changes must be registered
 * before it runs.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.HystemExtran7.DataTransferWizard;
using System.Windows.Forms;

namespace FOG.Project.HystemExtran7.DataTransferWizard.AssignmentModel
{
	internal class AreaBasedAssignmentModelImporter : AssignmentModelImporter
	{

		public AreaBasedAssignmentModelImporter(IFogStructure structure)
			: base(structure)
		{
			ConnectionPointConstructor = new BatchConnectionPointConstructor();
			ConnectionVisualizationUpdater = new BatchConnectionVisualizationUpdater();
			
		}

		private BatchConnectionPointConstructor ConnectionPointConstructor { get; set; }
		private BatchConnectionVisualizationUpdater ConnectionVisualizationUpdater { get; set; }

		/// <summary>
		/// A connection row goes to both helpers, so the connection points and their displayed
		/// assignments both see it.
		/// </summary>
		public void RegisterConnectionChange(IFogElement element, IRowBuffer row)
		{
			ConnectionPointConstructor.RegisterConnectionChange(element, row);
			ConnectionVisualizationUpdater.RegisterConnectionChange(element, row);
		}

		/// <summary>
		/// Pipe rows go only to the point constructor; the visualization updater is never told
		/// about pipes.
		/// </summary>
		public void RegisterPipeChange(IFogElement element ,IRowBuffer row)
		{
			ConnectionPointConstructor.RegisterPipeChange(element, row);
		}


		public void ImportModel(SmartImporterCache importerCache)
		{
			ConnectionPointConstructor.SynchronizeConnectionPoints(Structure, importerCache);
			ConnectionVisualizationUpdater.UpdateAllAssignments();
           
		}
	}
}
