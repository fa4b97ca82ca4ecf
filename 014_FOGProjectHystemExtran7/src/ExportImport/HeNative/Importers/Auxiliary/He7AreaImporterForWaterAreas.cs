/*
 * Area importer targeting the structure's "Water" element; an area record is skipped when it has
 * no geometry or its EFlaechentyp is anything other than the water-area value.
 */
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary
{
    internal sealed class He7AreaImporterForWaterAreas : He7AreaImporterForRealGeometries
    {
        public He7AreaImporterForWaterAreas(IFogStructure structure) 
            : base(structure)
        {
            ElementToImportInto = Structure["Water"];
        }

        protected override bool CantImport(FlaecheDO entity)
        {
            return entity.Geometry == null ||
                entity.Flaechentyp != EFlaechentyp.Wasserflaeche;
        }
    }
}
