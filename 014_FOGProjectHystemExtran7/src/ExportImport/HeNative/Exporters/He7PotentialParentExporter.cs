/*
 * Structure-centred exporter for elements that can also act as parents. Before the base export it
 * lets the subclass cache competing database structures. Its sealed insert and update rules
 * exclude every ID that is a base for a structure.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Business.Framework;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    internal abstract class He7PotentialParentExporter<T> : He7StructureCenteredExporter<T> where T : BusinessEntity
    {
        protected He7PotentialParentExporter(IFogProject project)
            : base(project)
        {
        }

        protected override void DoExport(IHe7NativeObjectModel model)
        {
            // Must run before the base export, because HasConcurrentItemOfSameId is consulted from
            // CanInsert during the row loop.
            CacheConcurrentDatabaseStructures();
            base.DoExport(model);
        }

        protected abstract void CacheConcurrentDatabaseStructures();

        protected sealed override bool CanInsert(string id)
        {
            // An ID that is a base for a structure is neither inserted nor updated, so its row is
            // skipped.
            if (IsBaseForStructure(id))
            {
                return false;
            }
            // Beyond the base rule, Update mode also allows inserting an ID that has a concurrent
            // item with the same ID.
            return base.CanInsert(id) ||
                   (ExportMode == He7NativeImportExportMode.Update && HasConcurrentItemOfSameId(id));
        }

        protected override sealed bool CanUpdate(string id)
        {
            if (IsBaseForStructure(id))
            {
                return false;
            }
            return base.CanUpdate(id);
        }

        protected abstract bool IsBaseForStructure(string id);

        protected abstract bool HasConcurrentItemOfSameId(string id);
    }
}
