/*
 * Holds the manhole and pipe lookups that SmartImporter fills between table imports and queries by
 * ID when snapping pipe endpoints. The manhole collection is created here, while Pipes is left for
 * derived classes to set.
 */
namespace FOG.Project.DataTransfer
{
    using FOG.Interfaces;
    
    public abstract class SmartImporterCache
    {
        private IFogStructure m_structure;

        protected SmartImporterCache()
        {
            this.Manholes = new ManholeSmartImporterCache();
        }

        public ManholeSmartImporterCache Manholes
        {
            get;
            protected set;
        }

        public PipeSmartImporterCache Pipes
        {
            get;
            protected set;
        }

        public IFogStructure Structure
        {
            get
            {
                return this.m_structure;
            }

            // The setter writes into both collections, so Pipes must already be assigned before
            // Structure is set.
            set
            {
                this.m_structure = value;
                this.Manholes.Structure = value;
                this.Pipes.Structure = value;
            }
        }

        public virtual void CacheManholesInfo()
        {
            this.Manholes.Cache();
        }

        public void AddManhole(ImportManholeInfo manhole)
        {
            this.Manholes.Add(manhole.ID, manhole);
        }

        public ImportManholeInfo TryGetManhole(string id)
        {
            return this.Manholes.TryGet(id);
        }

        public virtual void CachePipesInfo()
        {
            this.Pipes.Cache();
        }

        public void AddPipe(ImportPipeInfo pipe)
        {
            this.Pipes.Add(pipe.ID, pipe);
        }

        public ImportPipeInfo TryGetPipe(string id)
        {
            return this.Pipes.TryGet(id);
        }
    }
}
