/*
 * Imports MDB data for this model on top of HeMdbImporter. The constructor installs the He7
 * structure adapter and a cross-section area updater, which is bound to the pipe element and uses
 * He7CrossSectionCalculator. The overrides decide which elements count as pipe structures and fix
 * the basin type before the base basin handling. They also supply He7-specific versions of the
 * prefix manager, the outlet-for-weir strategy and the area constructor.
 */
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.ExportImport;
using ESRI.ArcGIS.Geodatabase;
using FOG.Project.DataTransfer.PrefixManagement;
using FOG.Project.HystemExtran7.Objects;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    internal sealed class He7MdbImporter : HeMdbImporter
    {
        public He7MdbImporter(IFogStructure structure, IAssociationsFactory associationsFactory)
            : base(structure, associationsFactory)
        {
            StructureAdapter = new He7StructureAdapterForSmartImporter();

            CrossSectionAreaUpdater = new HeCrossSectionAreaUpdater()
            {
                PipeElement = Structure[FOG.Interfaces.StructureConstants.Pipes.ELEMENT_NAME],
                AreaCalculator = new He7CrossSectionCalculator(Structure)
            };
        }


        /// <summary>
        /// Returns true for orifices, pumps, weirs, throttles and valves, matched by comparing
        /// InternalName with each element name constant. Any other element returns false.
        /// </summary>
        protected override bool IsPipeStructure(IFogElement fogElement)
        {
            return fogElement.InternalName == He7StructureConstants.Orifices.ELEMENT_NAME ||
                fogElement.InternalName == StructureConstants.Pumps.ELEMENT_NAME ||
                fogElement.InternalName == He7StructureConstants.Weirs.ELEMENT_NAME ||
                fogElement.InternalName == He7StructureConstants.Throttles.ELEMENT_NAME ||
                fogElement.InternalName == He7StructureConstants.Valves.ELEMENT_NAME;
        }

        protected override WorkspacePrefixManager CreateWorkspacePrefixManager()
        {
            return new He7WorkspacePrefixManager(m_options, Structure);
        }

        protected override bool BasinCustomAction(IFogElement basinElement, IFeatureBuffer featureBuffer, IRow externalRow)
        {
            // Writes the POLYGON basin type into the feature buffer before delegating, so the base
            // action runs with the type already set. The base action's return value is passed
            // through unchanged.
            basinElement.SetRowValue(featureBuffer, He7StructureConstants.Basins.TYPE, He7StructureConstants.Basins.Types.POLYGON);
            return base.BasinCustomAction(basinElement, featureBuffer, externalRow);
        }

        protected override FOG.Project.FOG4HystemExtran.DataTransferWizard.Importers.HeOutletForWeirStrategy CreateOutletForWeirStrategy()
        {
            return new He7OutletForWeirStrategy();
        }

        protected override FOG.Project.FOG4HystemExtran.DataTransfer.Importers.HeMdbAreasConstructor CreateAreaConstructor()
        {
            // The area constructor shares this importer's structure, cache, warnings, cancel
            // tracker (given as ProgressBar) and connection point dataset, so it works on the
            // importer's current state.
            return new He7MdbAreasConstructor()
            {
                Structure = Structure,
                ProgressBar = m_trackCancel,
                Cache = Cache,
                Warnings = Warnings,
                ConnectionPointDataset = ConnectionPointDataset
            };
        }
    }
}
