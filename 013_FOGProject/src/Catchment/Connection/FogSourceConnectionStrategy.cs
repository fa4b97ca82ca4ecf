using FOG.Interfaces;

namespace FOG.Project.Catchment.Connection
{
    /// <summary>
    /// Strategy to check connections after different source operations
    /// </summary>
    public abstract class FogSourceConnectionStrategy : IFogSourceConnectionStrategy
    {
        /// <summary>
        /// Delete connections
        /// </summary>
        /// <param name="deletedNames"></param>
        public abstract void OnSourcesDeleted(IFogGroupObjectNamesList deletedNames);

        /// <summary>
        /// Delete connections is source name, point name or element name matches
        /// </summary>
        /// <param name="names"></param>
        public abstract void DeleteConnectionPointConnectionsIfAny(IFogGroupObjectNamesList names);

        /// <summary>
        /// Check collection by name
        /// </summary>
        /// <param name="connectionPointNames"></param>
        public abstract void DeleteConnectionPointConnectionsIfAny(string[] connectionPointNames);

        /// <summary>
        /// Initialize class
        /// </summary>
        /// <param name="structure"></param>
        protected FogSourceConnectionStrategy(IFogStructure structure)
        {
            // Structure may be null; the base class does not check it.
            Structure = structure;
        }

        /// <summary>
        /// Structure
        /// </summary>
        protected IFogStructure Structure { get; private set; }


        /// <summary>
        /// All connections
        /// </summary>
        public IFogConnectionRowDataset ConnectionRowDataset { get; protected set; }
    }
}
