/*
 * Tracks the IDs of changed rows for one element, keeping each ID once. On UpdateAllAssignments it
 * rebuilds the connection line visualization for just those IDs, handing the set itself to an
 * He7AssignmentVisualizationBuilder for the element's structure.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Connection;

namespace FOG.Project.HystemExtran7.DataTransferWizard.AssignmentModel
{
	internal class ElementConnectionVisualizationUpdater
	{
		private readonly IFogElement m_element;
		private readonly HashSet<string> m_ids = new HashSet<string>();

		public ElementConnectionVisualizationUpdater( IFogElement element )
		{
			m_element = element;
		}

		public void RegisterConnectionChange( IRowBuffer row )
		{
			var id = m_element.GetRowValue<string>( row, m_element.Fields.IDFieldName );
			if ( !m_ids.Contains( id ) )
			{
				m_ids.Add( id );
			}
		}

		public void UpdateAllAssignments()
		{
			new He7AssignmentVisualizationBuilder
			{
				Structure = m_element.Structure,
				Areas = new HeItemsForConnectionLineVisualization( m_element ) { Ids = m_ids }
			}.Build();
		}
	}
}
