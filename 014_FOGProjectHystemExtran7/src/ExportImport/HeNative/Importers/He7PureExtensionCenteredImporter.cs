/*
 * Tightens the inherited insert and update checks. An entity is rejected if the base rules reject
 * it, or if its parent does not exist without structures, as judged by the subclass.
 */
using Evdania.Business.Framework;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal abstract class He7PureExtensionCenteredImporter<T> : He7ExtensionCenteredImporter<T>
        where T : BusinessEntity
    {
        protected He7PureExtensionCenteredImporter( IFogStructure structure )
            : base( structure )
        {
        }

        protected override bool CantInsertEntity( T entity )
        {
            // The base check is evaluated first. The parent check runs only when the base would
            // allow the insert.
            return ( base.CantInsertEntity( entity ) || !this.ParentExistsWithoutStructures( entity ) );
        }

        protected override bool CantUpdateEntity( T entity )
        {
            return ( base.CantUpdateEntity( entity ) || !this.ParentExistsWithoutStructures( entity ) );
        }

        protected abstract bool ParentExistsWithoutStructures( T entity );
    }
}
