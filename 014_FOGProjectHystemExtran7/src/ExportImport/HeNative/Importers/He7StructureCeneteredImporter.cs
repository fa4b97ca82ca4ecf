/*
 * Before importing its own type, runs the importer returned by CreateParentImporter, if there is
 * one, on the same model and Context, so the parent's rows are written first.
 */
using Evdania.Business.Framework;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Importers
{
    internal abstract class He7StructureCeneteredImporter<T> : He7ExtensionCenteredImporter<T>
        where T : BusinessEntity
    {
        protected abstract IHe7NativeSectionImporter CreateParentImporter();

        protected He7StructureCeneteredImporter(FOG.Interfaces.IFogStructure structure) : base(structure)
        {
        }

        protected override void DoImport(IHe7NativeObjectModel model)
        {
            IHe7NativeSectionImporter parentImporter = CreateParentImporter();

            if (parentImporter is not null)
            {
                parentImporter.Context = Context;
                parentImporter.Options = null;
                parentImporter.Import(model);
            }

            // The base import starts only after the parent import has returned.
            base.DoImport(model);
        }
    }
}
