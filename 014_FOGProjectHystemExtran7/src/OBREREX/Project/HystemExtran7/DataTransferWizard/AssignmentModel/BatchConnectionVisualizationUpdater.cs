/*
 * Groups changed rows by element, with one ElementConnectionVisualizationUpdater per element
 * created at its first registration. UpdateAllAssignments has each of them rebuild its
 * visualization once, so elements never registered are not touched.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.DataTransferWizard.AssignmentModel
{
	internal class BatchConnectionVisualizationUpdater
	{
		private readonly Dictionary<IFogElement, ElementConnectionVisualizationUpdater> m_updaters =
			new Dictionary<IFogElement, ElementConnectionVisualizationUpdater>();

		public void RegisterConnectionChange( IFogElement element, IRowBuffer row )
		{
			ElementConnectionVisualizationUpdater updater;
			if ( !m_updaters.TryGetValue( element, out updater ) )
			{
				m_updaters[element] = updater = new ElementConnectionVisualizationUpdater( element );
			}

			updater.RegisterConnectionChange( row );
		}

		public void UpdateAllAssignments()
		{
			foreach ( var updater in m_updaters.Values )
			{
				updater.UpdateAllAssignments();
			}
		}
	}
}
