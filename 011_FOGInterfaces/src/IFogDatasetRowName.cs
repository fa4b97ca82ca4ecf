/*
 * Names a dataset row by its ID and its dataset name.
 */
namespace FOG.Interfaces
{
    public interface IFogDatasetRowName
    {
        string ID { get; }
        string DatasetName { get; }
    }
}
