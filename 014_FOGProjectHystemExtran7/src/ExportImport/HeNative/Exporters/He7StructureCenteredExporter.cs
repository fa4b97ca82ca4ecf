using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;
using Evdania.Business.Framework;

namespace FOG.Project.HystemExtran7.ExportImport.HeNative.Exporters
{
    /// <summary>
    /// Exports network elements (nodes, edges and the structures built on them). One id names one
    /// network element only, so an item inserted under an id first removes the items of the other
    /// network types that the model holds under the same id.
    /// </summary>
    internal abstract class He7StructureCenteredExporter<T> : He7IndependentElementExporter<T> where T : BusinessEntity
    {
        protected He7StructureCenteredExporter(IFogProject project)
            : base(project)
        {
        }

        /// <summary>
        /// Network elements are members of groups, so their rows follow the group filter.
        /// </summary>
        protected override bool SupportsGroupFiltering
        {
            get { return true; }
        }

        /// <summary>
        /// Removes the items of the other network types that the model holds under the id.
        /// </summary>
        protected abstract void DeleteConcurrentsInModel(IHe7NativeObjectModel model, string id);

        protected override T InsertMainItem(IHe7NativeObjectModel model, IRowBuffer row, string id)
        {
            DeleteConcurrentsInModel(model, id);
            return base.InsertMainItem(model, row, id);
        }
    }
}
