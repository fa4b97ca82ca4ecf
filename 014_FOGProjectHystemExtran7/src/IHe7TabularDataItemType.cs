/*
 * Adds a TabularDataTypes code to the generic tabular data dataset type.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7TabularDataItemType : IFogTabularDataDatasetType
    {
        TabularDataTypes Code { get; }
    }
}
