/*
 * Sets up CAD import for this model on top of HeCadImporter. The constructor installs the He7
 * structure adapter, and InitializeCatchmentDatasets builds one surface catchment dataset from the
 * importer's structure, connection data and options. Every external-area pipe is routed to that
 * dataset. Workspace prefixes go through He7WorkspacePrefixManager, built from the same options
 * and structure.
 */
using FOG.Interfaces;
using FOG.Project.DataTransfer;
using FOG.Project.DataTransfer.PrefixManagement;
using FOG.Project.HystemExtran7.DataTransferWizard.Cad;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    internal sealed class He7CadImporter : HeCadImporter
    {
        public He7CadImporter(IFogStructure structure, IAssociationsFactory associationsFactory)
            : base(structure, associationsFactory)
        {
            StructureAdapter = new He7StructureAdapterForSmartImporter();
        }

        /// <summary>
        /// Returns a one-element array. The object initializer copies the connection point dataset,
        /// connections, pervious area field index and options as they are when this runs, so the
        /// importer must have them set before this call.
        /// </summary>
        protected override TargetCatchmentDataset[] InitializeCatchmentDatasets()
        {
            return new TargetCatchmentDataset[] { new He7TargetSurfaceCatchmentDataset()
            {
                CatchmentElement = Structure[StructureConstants.Catchments.ELEMENT_NAME],
                CalculationSpatialReference = Structure.CalculationSpatialReference,
                ConnectionPointDataset = ConnectionPointDataset,
                Connections = Connections,
                PerviousAreaFieldIndex = m_perviousAreaFieldIndex,
                ImportOptions = m_options 
            } };
        }

        /// <summary>
        /// Always 0, the only valid index into the array built by InitializeCatchmentDatasets.
        /// </summary>
        protected override int GetTargetCatchmentDatasetIndexForExternalArea(ImportPipeInfo pipe)
        {
            return 0;
        }

        protected override WorkspacePrefixManager CreateWorkspacePrefixManager()
        {
            return new He7WorkspacePrefixManager(m_options, Structure);
        }

        protected override void CatchmentCustomAction(IFogElement fogElement, IFeatureBuffer featureBuffer)
        {
        }

        private class He7TargetSurfaceCatchmentDataset : TargetSurfaceCatchmentDataset
        {
            protected override void SetCatchmentValues(ESRI.ArcGIS.Geodatabase.IFeatureBuffer catchmentBuffer, ImportPipeInfo pipe, IFogElement catchmentElement, double perviousArea)
            {
            }
        }
    }
}
