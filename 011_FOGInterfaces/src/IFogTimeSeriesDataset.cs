/*
 * A unique-ID row provider dataset of table-based special items whose dataset type is an
 * IFogTimeDataDatasetType.
 */
namespace FOG.Interfaces
{
    public interface IFogTimeSeriesDataset: IFogUniqueIdRowProviderDataset<IFogDatabaseTableBasedSpecialItem>
	{
		IFogTimeDataDatasetType DatasetType { get; }
	}
}
