/*
 * Base dataset for independent He7 objects that carry unique row IDs and can be renamed. Its
 * constructor only sets the operation name used for undo and redo.
 */
using FOG.Interfaces;
using FOG.Project.Objects.RowDataset;

namespace FOG.Project.HystemExtran7.SpecificObjects
{
    public abstract class He7IndependentSpecificObjectDataset<T> : FogUniqueIdRowProviderDataset<T>
        where T : class, IFogObservableRowProvider, IRenamable
    {
        protected He7IndependentSpecificObjectDataset(IFogStructure structure) :
            base(structure)
        {
            OperationName = Common.Properties.Resources.UNDO_REDO_TABULAR_DATA_UPDATING;
        }
    }
}
