/*
 * Pipe-based pure-extension importer whose parent element is "Pipe". It caches pipes, all
 * structures and connection points. An entity is accepted only when its Name is a cached pipe and
 * that pipe carries no structure.
 */
using Evdania.Extran.Data.DataObjects;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.ExportImport.HeNative.Cache;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal abstract class He7PurePipeExtensionImporter<T> : He7PureExtensionCenteredImporter<T>
        where T : RohrDO
    {
        /// <summary>
        /// Created in the constructor but left empty until CacheParentNetworkSubdomain loads it at
        /// the start of DoImport.
        /// </summary>
        protected He7PipeGeodatabaseCache m_geodatabaseCache;

        protected He7PurePipeExtensionImporter( IFogStructure structure )
            : base( structure )
        {
            this.m_geodatabaseCache = new He7PipeGeodatabaseCache( structure );
        }

        protected override void CacheParentNetworkSubdomain()
        {
            this.m_geodatabaseCache.CachePipes();
            this.m_geodatabaseCache.CacheAllStructures();
            this.m_geodatabaseCache.CacheConnectionPoints();
        }

        protected override bool ParentExistsWithoutStructures( T entity )
        {
            // Both cache lookups use the entity Name. A name that is not a cached pipe fails at
            // once.
            return this.m_geodatabaseCache.IsPipe( entity.Name ) &&
                   this.m_geodatabaseCache.IsNotPipeWithStructure( entity.Name );
        }

        protected override string ParentElementName
        {
            get { return "Pipe"; }
        }
    }
}
