/*
 * Read-only view of an update search outcome, returned by UpdateSearch.StartCli.
 */
namespace evdania.Hub.Integration.Cli
{
  public interface IHubSearchResult
  {
    bool SuccessfulSearch { get; }
    bool FunctionUpdatesAvailable { get; }
    bool ServiceUpdatesAvailable { get; }
  }
}
