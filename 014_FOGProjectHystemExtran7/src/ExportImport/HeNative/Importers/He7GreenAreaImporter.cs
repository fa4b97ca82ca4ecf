/*
 * Imports native green areas into the greens element, writing each record's Name into the green ID
 * field before the shared area assignment runs.
 */
using Evdania.Extran.Data.DataObjects;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7GreenAreaImporter : He7AreaImporter
    {
        public He7GreenAreaImporter(IFogStructure structure)
            : base(structure, He7FogAreaType.Green)
        {
            // Must be set here because Assign writes through ElementToImportInto.
            ElementToImportInto = Structure[He7StructureConstants.Greens.ELEMENT_NAME];
        }

        protected override void Assign(FlaecheDO entity, ESRI.ArcGIS.Geodatabase.IRowBuffer row)
        {
            ElementToImportInto.SetRowValue(row, He7StructureConstants.Greens.ID, entity.Name);
            base.Assign(entity, row);
        }

    }
}
