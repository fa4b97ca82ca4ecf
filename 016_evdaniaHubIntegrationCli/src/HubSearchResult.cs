/*
 * Immutable outcome of an update search: whether the search succeeded and which kinds of update
 * the external tool reported, with a shared all-false value used on failure.
 */
namespace evdania.Hub.Integration.Cli
{
    public class HubSearchResult : IHubSearchResult
    {
        public HubSearchResult(bool successfulSearch, bool serviceUpdatesAvailable, bool functionUpdatesAvailable)
        {
            SuccessfulSearch = successfulSearch;
            ServiceUpdatesAvailable = serviceUpdatesAvailable;
            FunctionUpdatesAvailable = functionUpdatesAvailable;
        }

        public bool FunctionUpdatesAvailable { get; }
        public bool ServiceUpdatesAvailable { get; }
        public bool SuccessfulSearch { get; }

        /// <summary>
        /// Each access builds a new all-false instance, so a failed search also reports that no
        /// updates are available.
        /// </summary>
        internal static HubSearchResult ExceptionResult
            => new HubSearchResult(false, false, false);
    }
}
