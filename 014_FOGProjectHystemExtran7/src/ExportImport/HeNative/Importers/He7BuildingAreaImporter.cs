/*
 * Imports native building areas into the buildings element, writing each record's Name into the
 * building ID field before the shared area assignment runs.
 */
using Evdania.Extran.Data.DataObjects;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7BuildingAreaImporter : He7AreaImporter
    {
        public He7BuildingAreaImporter(IFogStructure structure)
            : base(structure, He7FogAreaType.Building)
        {
            // Must be set here because Assign writes through ElementToImportInto.
            ElementToImportInto = Structure[He7StructureConstants.Buildings.ELEMENT_NAME];
        }

        protected override void Assign(FlaecheDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            ElementToImportInto.SetRowValue(row, He7StructureConstants.Buildings.ID, entity.Name);
            base.Assign(entity, row);
        }
    }
}
