/*
 * Imports native water areas into the waters element, writing each record's Name into the water ID
 * field before the shared area assignment runs.
 */
using Evdania.Extran.Data.DataObjects;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7WaterAreaImporter : He7AreaImporter
    {
        public He7WaterAreaImporter(IFogStructure structure)
            : base(structure, He7FogAreaType.Water)
        {
            // Must be set here because Assign writes through ElementToImportInto.
            ElementToImportInto = Structure[He7StructureConstants.Waters.ELEMENT_NAME];
        }

        protected override void Assign(FlaecheDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            ElementToImportInto.SetRowValue(row, He7StructureConstants.Waters.ID, entity.Name);
            base.Assign(entity, row);
        }

    }
}
