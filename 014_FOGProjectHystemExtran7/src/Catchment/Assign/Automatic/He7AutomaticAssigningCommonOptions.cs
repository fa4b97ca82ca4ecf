namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic {

    /// <summary>
    /// Represents the common area options. 
    /// </summary>
    internal class He7AutomaticAssigningCommonOptions : IHe7AutomaticAssigningCommonOptions {
        /// <summary>
        /// Gets or sets the options for catchments.
        /// </summary>
        public IHe7AutomaticCatchmentAssigningOptions CatchmentOptions { get; set; }

        /// <summary>
        /// Gets or sets the options for sites.
        /// </summary>
        public IHe7AutomaticSiteAssigningOptions SiteDataOptions { get; set; }

        /// <summary>
        /// Gets or sets whether the options for catchments are activated.
        /// </summary>
        public bool IsCatchmentOptionsActivated { get; set; }

        /// <summary>
        /// Gets or sets whether the options for sites are activated.
        /// </summary>
        public bool IsSiteDataOptionsActivated { get; set; }

	    /// <summary>
	    /// The explicit interface members expose the options read-only, while the class itself
	    /// allows setting them.
	    /// </summary>
	    IHe7AutomaticSiteAssigningOptions IHe7AutomaticAssigningCommonOptions.SiteDataOptions {
		    get { return this.SiteDataOptions; }
	    }

	    IHe7AutomaticCatchmentAssigningOptions IHe7AutomaticAssigningCommonOptions.CatchmentOptions {
		    get { return this.CatchmentOptions; }
	    }
    }
}
