namespace FOG.Project.HystemExtran7.Catchment
{
    /// <summary>
    /// Encapsulates the parameter set used in catchment filling action.
    /// </summary>
    internal class He7CatchmentsFillingParameters
    {
        /// <summary>
        /// Gets or sets the type of filling area.
        /// </summary>
        public He7CatchmentFillingAreaType FillingAreaType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether there are some catchments selected.
        /// </summary>
        public bool HasCatchmentSelection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether user needs use selected catchments only for catchment filling.
        /// </summary>
        public bool UseSelectedCatchmentsOnly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether user needs to fill catchments in current map view only.
        /// </summary>
        public bool UseCurrentMapExtentOnly { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether assignment area is well known or just generated anyhow.
        /// </summary>
        public bool DeleteOldAreasCreatedByFilling { get; set; }

        /// <summary>
        /// Gets or sets the runoff parameter to assign with.
        /// </summary>
        public string RunoffParameter { get; set; }

        /// <summary>
        /// Gets or sets the minimum area.
        /// </summary>
        public double MinimumArea { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="He7CatchmentsFillingParameters"/> class.
        /// </summary>
        public He7CatchmentsFillingParameters()
        {
        }
    }
}
