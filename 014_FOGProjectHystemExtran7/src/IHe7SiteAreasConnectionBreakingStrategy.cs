using FOG.Interfaces;

namespace FOG.Project.HystemExtran7
{

    /// <summary>
    /// break invalid differentiated site data connections.
    /// </summary>
    interface IHe7SiteAreasConnectionBreakingStrategy
    {
        /// <summary>
        /// Must be set before BreakInvalidSiteDataConnections is called, or implementations must
        /// supply a fallback.
        /// </summary>
        IFogProgressBar ProgressBar { get; set; }

        void BreakInvalidSiteDataConnections();
    }

}
