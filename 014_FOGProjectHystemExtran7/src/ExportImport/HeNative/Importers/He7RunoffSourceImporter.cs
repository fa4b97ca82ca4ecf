/*
 * Abstract base for runoff-source importers; it only passes the structure to the single-element
 * centered section importer base and adds nothing else.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7.Properties;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    abstract class He7RunoffSourceImporter<T>: He7SingleElementCenteredSectionImporter<T>
        where T: Evdania.Business.Framework.BusinessEntity
    {
        protected He7RunoffSourceImporter( IFogStructure structure )
            : base( structure )
        {
        }
    }
}
