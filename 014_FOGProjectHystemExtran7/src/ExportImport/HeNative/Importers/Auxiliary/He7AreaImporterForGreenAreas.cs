/*
 * Area importer that fills the structure's "Green" element, skipping any area record whose
 * geometry is missing or whose EFlaechentyp is not the green-area value.
 */
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary
{
    internal sealed class He7AreaImporterForGreenAreas : He7AreaImporterForRealGeometries
    {
        public He7AreaImporterForGreenAreas(IFogStructure structure) 
            : base(structure)
        {
            ElementToImportInto = Structure["Green"];
        }

        protected override bool CantImport(FlaecheDO entity)
        {
            return entity.Geometry == null ||
                 entity.Flaechentyp != EFlaechentyp.Gruenflaeche;
        }
    }
}
