/*
 * Extends the tabular data dataset with its typed dataset kind and a method that updates or
 * inserts a single table-based item.
 */
using ESRI.ArcGIS.Geodatabase;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{
    internal interface IHe7TabularDataDataset : IFogTabularDataDataset
    {
        IHe7TabularDataItemType DatasetType { get; }

        void UpdateOrInsertSingleItem(IFogDatabaseTableBasedSpecialItem tabularData);
    }
}
