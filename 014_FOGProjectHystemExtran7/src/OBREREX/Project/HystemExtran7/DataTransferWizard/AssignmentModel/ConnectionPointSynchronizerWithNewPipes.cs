/*
 * Brings the ConnectionPoint feature class in line with imported pipes.
 * SynchronizeConnectionPoints looks up the ConnectionPoint element and caches the IDs of all
 * existing points. It then updates the points whose ID matches a pipe from either sequence, and
 * finally inserts points for create-or-update pipes that had none. The element field and the
 * cached ID set are shared state set up in that call, so the private steps depend on running after
 * it. A changed ordinary pipe gets fresh geometry and area totals, while any other changed pipe
 * loses its point, the references to it and its connection lines.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Project.DataTransfer;
using FOG.Project.HystemExtran7.Catchment.Calculation;
using FOG.Project.HystemExtran7.ConnectionLines;

namespace FOG.Project.HystemExtran7.DataTransferWizard.AssignmentModel
{
	internal class ConnectionPointSynchronizerWithNewPipes
	{
		/// <summary>
		/// Holds the IDs of points that existed before this run. It is not changed by later
		/// deletions or insertions.
		/// </summary>
		protected HashSet<string> m_connectionPoints;
		private IFogElement m_connectionPointElement;

		public ConnectionPointSynchronizerWithNewPipes( IFogStructure structure )
		{
			Structure = structure;
		}

		private IFogStructure Structure { get; set; }
		/// <summary>
		/// Keyed by pipe ID. A null value is replaced by an empty dictionary on each run.
		/// </summary>
		public Dictionary<string, He7CalculatedRunoffSummary> AreaStatisticsForPipes { get; set; }

		public void SynchronizeConnectionPoints( IEnumerable<ImportPipeInfo> pipesToCreateOrUpdate,
			IEnumerable<ImportPipeInfo> pipesToUpdateOnly )
		{
			if ( AreaStatisticsForPipes == null )
			{
				AreaStatisticsForPipes =
					new Dictionary<string, He7CalculatedRunoffSummary>();
			}

			m_connectionPointElement = Structure["ConnectionPoint"];

			CacheConnectionPoints();

			// Materialized once because the sequence is enumerated twice, by Concat and by
			// InsertNewPipes, and a deferred query would otherwise run again.
			pipesToCreateOrUpdate = pipesToCreateOrUpdate as ImportPipeInfo[] ?? pipesToCreateOrUpdate.ToArray();
			// Runs before insertion. For example, an existing point "P1" whose pipe changed and is
			// not ordinary is deleted here, and because "P1" is still in the cache, InsertNewPipes
			// does not recreate it.
			UpdateExistingPipes( pipesToCreateOrUpdate.Concat( pipesToUpdateOnly ) );

			InsertNewPipes( pipesToCreateOrUpdate );
		}

		private void CacheConnectionPoints()
		{
			m_connectionPoints = new HashSet<string>();

			// The empty where clause reads every point, and the field list is built from the ID
			// field name.
			var queryFilter = GdbUtils.CreateQueryFilter( FogQueryConstructor.MakeFieldsList( m_connectionPointElement,
				true, false, new[] { m_connectionPointElement.Fields.IDFieldName } ), string.Empty );
			using ( var cursor = FOGCursor.MakeSearchCursor(
				m_connectionPointElement.ESRITable, queryFilter, true ) )
			{
				var idIndex = m_connectionPointElement.Fields.IDField.ESRIIndex;

				foreach ( var row in cursor.Rows )
				{
					var inletId = (string) GdbUtils.GetRowValue( row, idIndex );
					// Null or empty IDs are skipped.
					if ( !string.IsNullOrEmpty( inletId )
					     && !m_connectionPoints.Contains( inletId ) )
					{
						m_connectionPoints.Add( inletId );
					}
				}
			}
		}

		/// <summary>
		/// Draws a two-point line from the pipe's start to its end in the pipe layer's spatial
		/// reference, then projects it into the connection point layer's reference.
		/// </summary>
		private IPolyline CreateConnectionPointLine( ImportPipeInfo pipe, IFogElement pipeElement )
		{
			var connectionPointLine = GeometryUtils
				.CreatePolyline( new[]
				{
					GeometryUtils.CreatePoint( pipe.StartX, pipe.StartY,
						pipeElement.ESRISpatialReference ),
					GeometryUtils.CreatePoint( pipe.EndX, pipe.EndY,
						pipeElement.ESRISpatialReference )
				} );

			return GeometryUtils.Project( connectionPointLine, m_connectionPointElement.ESRISpatialReference );
		}

		private void UpdateExistingPipes( IEnumerable<ImportPipeInfo> pipes )
		{
			var pipeElement = Structure["Pipe"];
			// Keeps only pipes that already have a point. ToDictionary throws on a repeated ID, so
			// the two input sequences must not share a pipe ID.
			var pipeDictionary = pipes.Where( pipe => m_connectionPoints.Contains( pipe.ID ) )
				.ToDictionary( pipe => pipe.ID );

			if ( pipeDictionary.Count == 0 )
			{
				return;
			}

			// Fetches only the points whose ID is in the dictionary.
			var connectFilter = GdbUtils.CreateQueryFilter( string.Empty,
				FogQueryConstructor.IdFieldInList( m_connectionPointElement.Fields.IDField.ESRIName,
					pipeDictionary.Values.Select( pipe => pipe.ID ) ) );

			var orphans = new HashSet<string>();
			using ( var cursor = FOGCursor.MakeUpdateCursor(
				m_connectionPointElement.ESRIFeatureClass, connectFilter ) )
			{
				foreach ( var feature in cursor.Features )
				{
					var id = m_connectionPointElement.GetRowValue<string>( feature,
						m_connectionPointElement.Fields.IDFieldName );
					// Every fetched ID came from the filter's list, so it is always a key here.
					var pipe = pipeDictionary[id];

					// Unchanged pipes keep their point as it is.
					if ( pipe.Status != ObjectImportStatus.Unchanged )
					{
						// Only a plain pipe keeps its point; geometry and runoff totals are
						// refreshed. The importer's connection point rule decides which pipe is
						// plain.
						if ( ( (HeImportPipeInfo) pipe ).EndsAsOrdinaryPipe )
						{
							feature.Shape = CreateConnectionPointLine( pipe, pipeElement );

							AddRunoffSoummary( pipe, (IFeatureBuffer) feature );
							cursor.UpdateCurrent();
						}
						else
						{
							// Deleted IDs are collected so that references to them can be cleared
							// below.
							cursor.DeleteCurrent();
							orphans.Add( id );
						}
					}
				}
			}

			if ( orphans.Any() )
			{
				// For each relationship leaving the ID field, rows whose destination field holds
				// an orphan ID have that field set to null.
				foreach ( var relationship in m_connectionPointElement.Fields.IDField
					.DestinationRelationships )
				{
					var destination = (IFogElement) relationship.DestinationElement;

					var destinationWhereClause = FogQueryConstructor.IdFieldInList( destination,
						relationship.DestinationFieldName, orphans );
					var destinationFilter = GdbUtils.CreateQueryFilter( string.Empty, destinationWhereClause );

					using ( var cursor = FOGCursor.MakeUpdateCursor(
						destination.ESRIFeatureClass, destinationFilter ) )
					{
						foreach ( var row in cursor.Rows )
						{
							destination.SetRowValue( row, relationship.DestinationFieldName, null );
							cursor.UpdateCurrent();
						}
					}
				}

				var lineBuilder = new He7ConnectionLineBuilder( Structure );
				// Afterwards, every connection line targeting the pipe with an orphan ID is
				// deleted.
				foreach ( var id in orphans )
				{
					lineBuilder.DeleteAllConnectionsForTargetObject( pipeElement, id );
				}
			}
		}

		private void InsertNewPipes( IEnumerable<ImportPipeInfo> pipes )
		{
			var connectionPointElement = Structure["ConnectionPoint"];
			var newPipes =
				pipes.Where( pipe => !m_connectionPoints.Contains( pipe.ID ) )
					.ToArray();

			// No insert cursor is opened when every pipe already has a point.
			if ( newPipes.Length == 0 )
			{
				return;
			}

			using ( var cursor = FOGCursor.MakeInsertCursor(
				connectionPointElement.ESRIFeatureClass ) )
			{
				foreach ( var pipe in newPipes )
				{
					var buffer = CreateConnectionPointBuffer( pipe );
					cursor.InsertFeature( buffer );
				}
			}
		}

		/// <summary>
		/// Fills a new point with geometry, the pipe ID, the pipe's type as a short and, if
		/// available, area totals. The pipe must be an HeImportPipeInfo or the cast throws.
		/// </summary>
		private IFeatureBuffer CreateConnectionPointBuffer( ImportPipeInfo pipe )
		{
			var pipeElement = Structure["Pipe"];
			var buffer = GdbUtils.CreateFeatureBuffer(
				m_connectionPointElement.ESRIFeatureClass );
			var connectionPointLine = CreateConnectionPointLine( pipe, pipeElement );
			buffer.Shape = GeometryUtils.Project( connectionPointLine,
				m_connectionPointElement.ESRISpatialReference );
			m_connectionPointElement.SetRowValue( buffer,
				m_connectionPointElement.Fields.IDField.InternalName, pipe.ID );
			m_connectionPointElement.SetRowValue( buffer, "Type",
				(short) ( (HeImportPipeInfo) pipe ).Type );

			AddRunoffSoummary( pipe, buffer );
			return buffer;
		}

		/// <summary>
		/// Writes the four area fields only when statistics exist for the pipe ID, and otherwise
		/// leaves them untouched.
		/// </summary>
		private void AddRunoffSoummary( ImportPipeInfo pipe, IFeatureBuffer connectionPointBuffer )
		{
			He7CalculatedRunoffSummary areaStatistics;
			if ( AreaStatisticsForPipes.TryGetValue( pipe.ID, out areaStatistics ) )
			{
				m_connectionPointElement.SetRowValue( connectionPointBuffer,
					"TotalArea", areaStatistics.TotalArea );
				m_connectionPointElement.SetRowValue( connectionPointBuffer,
					"Sealed", areaStatistics.SealedArea );
				m_connectionPointElement.SetRowValue( connectionPointBuffer,
					"Unsealed", areaStatistics.UnsealedArea );
				m_connectionPointElement.SetRowValue( connectionPointBuffer,
					"WithoutParameter", areaStatistics.NoParameterArea );
			}
		}
	}
}
