namespace FOG.Project.HystemExtran7 {

    /// <summary>
    /// Specifies the common options for automatic area assignment.
    /// </summary>
    internal interface IHe7AutomaticAssigningCommonOptions {
        /// <summary>
        /// Gets or sets whether the options for catchments, i. e. the runoff sources are activated.
        /// </summary>
        bool IsCatchmentOptionsActivated { get; set; }

        /// <summary>
        /// Gets or sets whether the options for sites, i. e. the runoff sources are activated.
        /// </summary>
        bool IsSiteDataOptionsActivated { get; set; }

        /// <summary>
        /// Gets the options for catchments, i. e. the runoff sources.
        /// </summary>
	    IHe7AutomaticCatchmentAssigningOptions CatchmentOptions { get; }

        /// <summary>
        /// Gets the options for sites, i. e. the runoff sources.
        /// </summary>
        IHe7AutomaticSiteAssigningOptions SiteDataOptions { get; }
    }
}
