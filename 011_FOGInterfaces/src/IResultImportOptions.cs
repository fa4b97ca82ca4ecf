/*
 * Says whether results load immediately and names an existing result guid to use.
 */
namespace FOG.Interfaces
{
    public interface IResultImportOptions
    {
        bool LoadResultsImmediately { get; }

        string ExistingResultGuidToUse { get; set; }
    }
}
