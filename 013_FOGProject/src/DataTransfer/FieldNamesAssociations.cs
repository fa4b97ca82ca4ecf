using FOG.Interfaces;

namespace FOG.Project.DataTransfer
{
    /// <summary>
    /// Class storing associations for Pipe and Manhole field names (it can store more than one association)
    /// and getting it depending on current external database type.
    /// </summary>
    public abstract class FieldNamesAssociations : IExternalDbFieldNames
    {
        #region Properties

        /// <summary>
        /// Gets or sets current FOG structure
        /// </summary>
        protected IFogStructure Structure { get; private set; }

        #endregion

        #region IExternalDbFieldNames Members

        /// <summary>
        /// Gets <see cref="IAssociationsFactory"/> based on database type
        /// </summary>
        /// <param name="databaseType">Database type</param>
        /// <returns><see cref="IAssociationsFactory"/> instance for given database type</returns>
        public IAssociationsFactory GetDatabaseAssociations(int databaseType)
        {
            // Factories are built lazily on first lookup; once a default or any typed factory
            // exists, initialization is never repeated.
            if (!m_associationsFactories.IsInitialized)
                InitializeAssociationFactories();

            // An unknown database type falls back to the default factory, which may be null if the
            // subclass only registered typed factories.
            return m_associationsFactories.GetDatabaseAssociations(databaseType);
        }

        #endregion

        #region Methods 

        /// <summary>
        /// Initializes association factories
        /// </summary>
        protected abstract void InitializeAssociationFactories();

        #endregion

        #region Vars

        /// <summary>
        /// Collection of associations for different databases types
        /// </summary>
        protected FogAssociationsFactoriesCollection m_associationsFactories;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates new <see cref="FieldNamesAssociations"/>. 
        /// </summary>
        protected FieldNamesAssociations(IFogStructure structure)
        {
            Structure = structure;
            // Starts empty, so IsInitialized is false until InitializeAssociationFactories adds
            // something.
            m_associationsFactories = new FogAssociationsFactoriesCollection();
        }

        #endregion
    }
}
