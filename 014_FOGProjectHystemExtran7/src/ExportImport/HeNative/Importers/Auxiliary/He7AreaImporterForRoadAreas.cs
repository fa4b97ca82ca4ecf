/*
 * Area importer that writes into the structure's "Road" element; CantImport rejects records that
 * lack a geometry and any whose area type is not the road-area value.
 */
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers.Auxiliary
{
    internal class He7AreaImporterForRoadAreas : He7AreaImporterForRealGeometries
    {
        public He7AreaImporterForRoadAreas(IFogStructure structure) 
            : base(structure)
        {
            ElementToImportInto = Structure["Road"];
        }

        protected override bool CantImport(FlaecheDO entity)
        {
            return entity.Geometry == null ||
               entity.Flaechentyp != EFlaechentyp.Strassenflaeche;
        }
    }
}
