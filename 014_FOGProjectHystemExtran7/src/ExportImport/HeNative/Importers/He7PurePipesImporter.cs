/*
 * Pipe importer for RohrDO entities; it adds nothing, so all of its behaviour comes from
 * He7FullPipesImporter.
 */
using FOG.Interfaces;
using Evdania.Extran.Data.DataObjects;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal sealed class He7PurePipesImporter : He7FullPipesImporter<RohrDO>
    {
        public He7PurePipesImporter(IFogStructure structure)
            : base(structure)
        {
        }
    }
}
