/*
 * A unique-ID row provider dataset of database table-based special items that also exposes its
 * dataset type.
 */
namespace FOG.Interfaces
{
	public interface IFogTabularDataDataset: IFogUniqueIdRowProviderDataset<IFogDatabaseTableBasedSpecialItem>
    {
        IFogTabularDataDatasetType DatasetType { get; }
    }
}
