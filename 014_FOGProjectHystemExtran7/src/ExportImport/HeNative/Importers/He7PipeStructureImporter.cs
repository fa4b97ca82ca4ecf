/*
 * Abstract base for importers that write one kind of pipe structure (T, a KanteDO) and keep the
 * parent Pipe element consistent with it. CacheParentNetworkSubdomain fills a geodatabase cache of
 * pipes, structures and connection points, and that cache then answers the existence checks.
 * Parent pipes are written by a He7ParentPipesImporter that receives this importer's
 * ManholeCoordinateLocator. Before an entity is written, EliminateConcurrentStructures queues
 * conflicting structures for deletion. For non-RohrDO entities it also queues a same-named
 * connection point for deletion and clears all references to it.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ConnectionLines;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary;
using Evdania.Extran.Data.DataObjects;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
	internal abstract class He7PipeStructureImporter<T> : He7StructureCeneteredImporter<T>, IHe7NativeManholeLocatorUser where T : KanteDO
	{
		private readonly He7PipeStructureTypes m_structureTypes = new He7PipeStructureTypes();

		/// <summary>
		/// Filled only by CacheParentNetworkSubdomain, so the IsPipe and HasConnectionPoint queries
		/// below depend on that step having run.
		/// </summary>
		protected He7PipeGeodatabaseCache m_geodatabaseCache;

		public IManholeCoordinateLocator ManholeCoordinateLocator { get; set; }

		protected He7PipeStructureImporter(IFogStructure structure)
			: base(structure)
		{
			m_geodatabaseCache = new He7PipeGeodatabaseCache(base.Structure);
		}

		protected sealed override void CacheParentNetworkSubdomain()
		{
			m_geodatabaseCache.CachePipes();
			m_geodatabaseCache.CacheAllStructures();
			m_geodatabaseCache.CacheConnectionPoints();
		}

		/// <summary>
		/// The locator reference is copied when the parent importer is created. It must therefore
		/// be set here first, and replacing it later does not reach the parent importer.
		/// </summary>
		protected override IHe7NativeSectionImporter CreateParentImporter()
		{
			return new He7ParentPipesImporter<T>(base.Structure)
			{
				ManholeCoordinateLocator = ManholeCoordinateLocator
			};
		}

		/// <summary>
		/// True only for a name cached as a pipe that has no cached structure of type T. A name
		/// that is not a pipe always gives false.
		/// </summary>
		protected sealed override bool HasParentButNoStructureOfSameClass(T entity)
		{
			if (m_geodatabaseCache.IsPipe(entity.Name))
			{
				return !m_structureTypes.IsExistingInGeodatabaseCache<T>(m_geodatabaseCache, entity.Name);
			}
			return false;
		}

		protected override void EliminateConcurrentStructures(T entity)
		{
			m_structureTypes.AddConcurrentStructuresToDeleting<T>(m_geodatabaseCache, entity.Name, DeletingTask);
			if (HasParentButNoStructureOfSameClass(entity))
			{
				UpdateGroupAssignmentsForEntity(entity);
			}
			// RohrDO entities skip the connection point cleanup entirely.
			if (!(entity is RohrDO) && m_geodatabaseCache.HasConnectionPoint(entity.Name))
			{
				DeletingTask.RegisterForDelete("ConnectionPoint", entity.Name);
				// For every relationship that references the ConnectionPoint ID, the referencing
				// field is set to null in each matching row through an update cursor. Afterwards,
				// the connection lines that target this name in the Pipe element are deleted.
				foreach (IFogRelationship destinationRelationship in base.Structure["ConnectionPoint"].Fields.IDField.DestinationRelationships)
				{
					IFogElement element = (IFogElement)destinationRelationship.DestinationElement;
					string whereClause = FogQueryConstructor.FieldEquals(element, destinationRelationship.DestinationFieldName, entity.Name);
					IQueryFilter queryFilter = FOG.Common.GdbUtils.CreateQueryFilter(string.Empty, whereClause);
					using (FOGCursor cursor = FOGCursor.MakeUpdateCursor(element.ESRIFeatureClass, queryFilter))
					{
						foreach (IRow row in cursor.Rows)
						{
							element.SetRowValue(row, destinationRelationship.DestinationFieldName, null);
							cursor.UpdateCurrent();
						}
					}
				}
				He7ConnectionLineBuilder connectionLineBuilder = new He7ConnectionLineBuilder(base.Structure);
				connectionLineBuilder.DeleteAllConnectionsForTargetObject(base.Structure[ParentElementName], entity.Name);
			}
		}

		protected override string ParentElementName => "Pipe";

		protected override void Assign(T entity, IRowBuffer row)
		{
			base.Assign(entity, row);
			AssignCenterPoint(entity, row);
			base.ElementToImportInto.SetRowValue(row, "EventBalance", entity.Ereignisbilanzierung);
			base.ElementToImportInto.SetRowValue(row, "EventIndividual", entity.EreignisIndividuell);
			base.ElementToImportInto.SetRowValue(row, "EventLimitValueBegin", entity.EreignisGrenzwertAnfang);
			base.ElementToImportInto.SetRowValue(row, "EventLimitValueEnd", entity.EreignisGrenzwertEnde);
			base.ElementToImportInto.SetRowValue(row, "EventSeparationDuration", entity.EreignisTrenndauer);
		}

		protected virtual void AssignCenterPoint(T entity, IRowBuffer row)
		{
			// Locates both end nodes so that the structure point is placed midway between them. A
			// node that cannot be located is passed on as a null X and Y.
			IPoint2D fromCoordinates = ManholeCoordinateLocator.GetNodeCoordinates(entity.SchachtObenRef, entity.SchachtOben, ImportMode);
			IPoint2D toCoordinates = ManholeCoordinateLocator.GetNodeCoordinates(entity.SchachtUntenRef, entity.SchachtUnten, ImportMode);
			AssignToMiddlePoint(row, fromCoordinates?.X, fromCoordinates?.Y, toCoordinates?.X, toCoordinates?.Y);
		}
	}
}
