/*
 * Base class for exporters of pipe-like structures (types derived from KanteDO), which also writes
 * each structure's event-balance settings. Its sealed id handling treats an id as taken when it
 * already names a pipe or a competing structure in the model cache. It delegates removal of
 * competing structures to He7PipeStructureTypes. CacheExistingIds must run before
 * HasConcurrentItemOfSameId, since m_modelCache stays null until then.
 */
using ESRI.ArcGIS.Geodatabase;
using Evdania.Extran.Data.DataObjects;
using FOG.Project.HystemExtran7.ExportImport.HeNative;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters.Auxiliary;
using FOG.Interfaces;
using FOG.Common;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
	internal abstract class He7PipeStructureExporter<T> : He7PureStuctureExporter<T> where T : KanteDO
	{
		protected He7NativePipesCache m_modelCache;

		#region Member Assigment

		protected He7PipeStructureExporter(IFogProject project)
			: base(project)
		{
		}

		protected override void Assign(T entity, IRowBuffer row)
		{
			entity.Ereignisbilanzierung = ExportedElement.GetRowValueOrDefault<bool>(row, "EventBalance");
			entity.EreignisIndividuell = ExportedElement.GetRowValueOrDefault<bool>(row, "EventIndividual");
			entity.EreignisGrenzwertAnfang = ExportedElement.GetRowValueOrDefault<double>(row, "EventLimitValueBegin");
			entity.EreignisGrenzwertEnde = ExportedElement.GetRowValueOrDefault<double>(row, "EventLimitValueEnd");
			entity.EreignisTrenndauer = ExportedElement.GetRowValueOrDefault<double>(row, "EventSeparationDuration");
		}

		#endregion

		#region Model Cache

		private readonly He7PipeStructureTypes m_pipeStructures = new He7PipeStructureTypes();

		protected sealed override void CacheExistingIds(IHe7NativeObjectModel model)
		{
			base.CacheExistingIds(model);

			m_modelCache = new He7NativePipesCache(model);
			m_modelCache.CachePipes();
			// Structures are cached as well as pipes because HasConcurrentItemOfSameId checks both
			// kinds of id.
			m_modelCache.CacheStructures();
		}

		protected sealed override bool HasConcurrentItemOfSameId(string id)
		{
			// A match in either cache counts, so an id already used by a plain pipe blocks a
			// structure with the same id.
			return m_modelCache.ContainsPipe(id)
				   || m_pipeStructures.HasConcurrentItemOfSameIdInModelCache<T>(m_modelCache, id);
		}

		protected sealed override void DeleteConcurrentsInModel(IHe7NativeObjectModel model, string id)
		{
			m_pipeStructures.DeleteConcurrentsInModel<T>(model, id);
		}

		#endregion
	}
}
