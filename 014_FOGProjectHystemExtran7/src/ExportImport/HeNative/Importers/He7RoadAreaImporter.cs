/*
 * Imports native road areas into the roads element, writing each record's Name into the road ID
 * field before the shared area assignment runs.
 */
using Evdania.Extran.Data.DataObjects;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7RoadAreaImporter :He7AreaImporter
    {
        public He7RoadAreaImporter(IFogStructure structure)
            : base(structure, He7FogAreaType.Road)
        {
            // Must be set here because Assign writes through ElementToImportInto.
            ElementToImportInto = Structure[He7StructureConstants.Roads.ELEMENT_NAME];
        }

        protected override void Assign(FlaecheDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            ElementToImportInto.SetRowValue(row, He7StructureConstants.Roads.ID, entity.Name);
            base.Assign(entity, row);
        }
    }
}
