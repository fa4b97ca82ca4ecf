/*
 * Collects the IDs affected by an import batch and hands them to
 * ConnectionPointSynchronizerWithNewPipes. Inlet IDs go into one set, for points to be created or
 * updated, and pipe IDs go into another, for points that may only be updated. Registrations may
 * come in any order and may repeat, since empty IDs are ignored and each set keeps an ID once.
 * SynchronizeConnectionPoints should come after the last registration, because its deferred LINQ
 * queries read the sets when the synchronizer enumerates them.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using FOG.Common;
using FOG.Project.DataTransfer;

namespace FOG.Project.HystemExtran7.DataTransferWizard.AssignmentModel
{
	public class BatchConnectionPointConstructor
	{
		private readonly Dictionary<IFogElement, IHe7AssignableDataset> m_assignableDatasets =
			new Dictionary<IFogElement, IHe7AssignableDataset>();

		private readonly HashSet<string> m_inletIds = new HashSet<string>();
		private readonly HashSet<string> m_updateOnlyInletIds = new HashSet<string>();

		public void RegisterConnectionChange( IFogElement element, IRowBuffer row )
		{
			// The row must be an IFeatureBuffer or the cast throws. The assignment's inlet ID is
			// later looked up as a pipe ID in the importer cache.
			var assignment = GetAssignableDataset( element ).ReadAssignment( (IFeatureBuffer) row );

			if ( !string.IsNullOrEmpty( assignment.InletId ) && !m_inletIds.Contains( assignment.InletId ) )
			{
				m_inletIds.Add( assignment.InletId );
			}
		}

		public void RegisterPipeChange( IFogElement element, IRowBuffer row )
		{
			var inletId = element.GetRowValue<string>( row, element.Fields.IDFieldName );

			if ( !string.IsNullOrEmpty( inletId ) && !m_updateOnlyInletIds.Contains( inletId ) )
			{
				m_updateOnlyInletIds.Add( inletId );
			}
		}

		/// <summary>
		/// Keeps one dataset per element, created on first use by the structure's catchment model
		/// and cast to IHe7AssignableDataset.
		/// </summary>
		private IHe7AssignableDataset GetAssignableDataset( IFogElement element )
		{
			IHe7AssignableDataset dataset;
			if ( !m_assignableDatasets.TryGetValue( element, out dataset ) )
			{
				m_assignableDatasets[element] = dataset = (IHe7AssignableDataset) element.Structure.Catchment
					.CatchmentModel.CreateRunoffSourceDataset( element );
			}
			return dataset;
		}

		public void SynchronizeConnectionPoints( IFogStructure structure, SmartImporterCache importerCache )
		{
			// AreaStatisticsForPipes is not set here, so the synchronizer starts with an empty
			// dictionary and writes no area fields.
			var synchronizer = new ConnectionPointSynchronizerWithNewPipes( structure );

			// Drops inlet IDs unknown to the cache and those that map to something other than
			// HeImportPipeInfo.
			var pipesToCreateOrUpdate =
				from inletId in m_inletIds
				let pipe = importerCache.TryGetPipe( inletId ) as HeImportPipeInfo
				where pipe != null
				select pipe;

			// Excludes pipes already in the create-or-update set, so each pipe ID reaches the
			// synchronizer once. For example, a pipe "P1" registered both ways goes only into
			// pipesToCreateOrUpdate.
			var pipesToUpdateOnly =
				from inletId in m_updateOnlyInletIds
				let pipe = importerCache.TryGetPipe( inletId ) as HeImportPipeInfo
				where pipe != null && !m_inletIds.Contains( pipe.ID )
				select pipe;

			synchronizer.SynchronizeConnectionPoints( pipesToCreateOrUpdate, pipesToUpdateOnly );
		}
	}
}
