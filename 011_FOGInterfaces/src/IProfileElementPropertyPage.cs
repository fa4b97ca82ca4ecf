/*
 * Holds two flags for synchronizing a property page by dataset and by extent.
 */
namespace FOG.Interfaces
{
    public interface IProfileElementPropertyPage
    {
        bool SynchronizeByDataset { get; set; }
        bool SynchronizeByExtent { get; set; }
    }
}
