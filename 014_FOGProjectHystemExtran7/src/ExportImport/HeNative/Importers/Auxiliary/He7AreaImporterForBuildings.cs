/*
 * Area importer that fills the structure's "Building" element, skipping any area record that has
 * no geometry or whose type is anything other than the plain area value.
 */
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary
{
    internal sealed class He7AreaImporterForBuildings : He7AreaImporterForRealGeometries
    {
        public He7AreaImporterForBuildings(IFogStructure structure) 
            : base(structure)
        {
            ElementToImportInto = Structure["Building"];
        }

        protected override bool CantImport(FlaecheDO entity)
        {
            return entity.Geometry == null || entity.Flaechentyp != EFlaechentyp.Flaeche;
        }
    }
}
