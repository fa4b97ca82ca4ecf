/*
 * A default importer for HE7 projects that keeps the base importer's setup, then replaces its
 * structure adapter with the HE7 smart-importer adapter after the base constructor runs.
 */
using FOG.Project.HystemExtran7;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.DataTransferWizard
{
    class He7DefaultImporter : HeDefaultImporter
    {
        public He7DefaultImporter(IFogStructure structure,
            IAssociationsFactory associationsFactory)
            : base(structure, associationsFactory)
        {
            StructureAdapter = new He7StructureAdapterForSmartImporter();
        }
    }
}
