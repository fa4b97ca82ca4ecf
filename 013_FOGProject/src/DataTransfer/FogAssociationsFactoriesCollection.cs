using System.Collections.Generic;
using FOG.Interfaces;

namespace FOG.Project.DataTransfer
{    
    /// <summary>
    /// Association factory collection
    /// </summary>
    public class FogAssociationsFactoriesCollection
    {
        #region Methods

        /// <summary>
        /// Gets an <see cref="IAssociationsFactory"/> based on database type
        /// </summary>
        /// <param name="databaseType">Database type</param>
        /// <returns><see cref="IAssociationsFactory"/> instance for given database type</returns>
        public IAssociationsFactory GetDatabaseAssociations(int databaseType)
        {
            IAssociationsFactory associations;
            // Missing types return DefaultAssotiations, which can be null; callers must handle
            // that.
            return m_associations.TryGetValue(databaseType, out associations) ? associations : DefaultAssotiations;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets and sets associations factory which should be used when no db type association
        /// is found
        /// </summary>
        public IAssociationsFactory DefaultAssotiations { get; set; }

        /// <summary>
        /// Gets flag informing wheather any factory is present or not
        /// </summary>
        public bool IsInitialized
        {
            // True as soon as either a default or one typed factory is present, even if other
            // types are not yet registered.
            get { return (DefaultAssotiations != null) || m_associations.Count > 0; }
        }

        /// <summary>
        /// Adds association factory
        /// </summary>
        /// <param name="databaseType">Database type association is associated to</param>
        /// <param name="associationsFactory">Association factory instance</param>
        public void Add(int databaseType, IAssociationsFactory associationsFactory)
        {
            // Indexer assignment replaces an existing factory for the same type instead of
            // throwing on a duplicate.
            m_associations[databaseType] = associationsFactory;
        }

        #endregion

        #region Vars

        private readonly IDictionary<int, IAssociationsFactory> m_associations = new Dictionary<int, IAssociationsFactory>();

        #endregion
    }
}
