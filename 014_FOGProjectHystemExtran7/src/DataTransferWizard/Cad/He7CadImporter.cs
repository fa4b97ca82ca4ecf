/*
 * Runs a CAD import on top of the geodatabase importer. Import caches pipe info, loads default
 * parameters and prepares the assignment model. It then copies CAD features into the project
 * through PureCadImportImpl and imports the assignment model with the same cache. The staging
 * geodatabase that PureCadImportImpl creates is kept in a field, so FinalizeImport can dispose it
 * after the base finalization.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.DataTransfer.PrefixManagement;
using FOG.Project.HystemExtran7.DataTransferWizard.Wizard;

namespace FOG.Project.HystemExtran7.DataTransferWizard.Cad
{
    /// <summary>
    /// Class for performing data transfer from CAD
    /// </summary>
    internal sealed class He7CadImporter : He7GdbImporter
    {
        private TemporalCadGeodatabase m_temporalCadGeodatabase;

        public He7CadImporter(IFogStructure structure, IAssociationsFactory associationsFactory)
            : base(structure, associationsFactory)
        {
            // Sets the connection point dataset and the structure adapter that this importer uses
            // in place of the base ones.
            ConnectionPointDataset = new HeConnectionPointsDataset(structure);
            StructureAdapter = new He7StructureAdapterForSmartImporter();
        }

        private HeConnectionPointsDataset ConnectionPointDataset { get; set; }

        protected override void Import()
        {
            Cache.CachePipesInfo();
            m_defaultParametersDataset.LoadData();
            m_assignmentModelImporter.PrepareModelForImport(m_transferMode, m_sourceTables);
            ImportFromCAD();
            m_assignmentModelImporter.ImportModel(Cache);
        }

        protected override void FinalizeImport()
        {
            base.FinalizeImport();
            if (m_temporalCadGeodatabase != null)
                m_temporalCadGeodatabase.Dispose();

            // Cleared so that a second FinalizeImport call does not dispose the same geodatabase
            // twice.
            m_temporalCadGeodatabase = null;
        }

        private void ImportFromCAD()
        {
            var importer = new PureCadImportImpl(Structure)
                               {
                                   ProgressBar = m_trackCancel,
                                   ImportContext = GetImportContext(),
                                   AssociationsFactory = m_associationsFactory,
                                   Options = m_options
                               };
            // The finally block captures the staging geodatabase even when the import throws, so
            // FinalizeImport can still dispose it. It stays null if creation failed before the
            // content was assigned.
            try
            {
                importer.ImportFromCAD();
            }
            finally
            {
                m_temporalCadGeodatabase = importer.CadGeodatabase;
            }
        }

        /// <summary>
        /// Passes the importer the state shared with the base class, including the same Cache that
        /// Import fills and later hands to the assignment model.
        /// </summary>
        private CadImportContext GetImportContext()
        {
            var context = new CadImportContext
            {
                ImportOptions = m_options,
                SourceTables = m_sourceTables,
                SourceWorkspace = m_sourceWorkspace,
                TransferMode = m_transferMode,
                Cache = this.Cache
            };
            return context;
        }

        protected override WorkspacePrefixManager CreateWorkspacePrefixManager()
        {
            return new He7WorkspacePrefixManager(m_options, Structure);
        }
    }
}
