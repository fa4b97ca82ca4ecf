namespace FOG.Project.HystemExtran7 {

    using ESRI.ArcGIS.Carto;
    using FOG.Interfaces;
    using FOG.Project.Catchment;
    using FOG.Project.HystemExtran7.Catchment.Assign;

    /// <summary>
    /// Specifies a common logic of the options for catchments assigning.
    /// </summary>
    internal interface IHe7AutomaticCatchmentAssigningOptions : IAutomaticAssigningOptions {
        /// <summary>
        /// Gets or sets whether the source objects are gotten from selected features.
        /// </summary>
        bool SelectedCatchments { get; set; }

        /// <summary>
        /// Gets or sets the assigning method.
        /// </summary>
        CatchmentAssigningMethod Method { get; set; }

        /// <summary>
        /// Gets or sets rule according to catchment orientation.
        /// </summary>
        ThiessenBoundaryRespecting OriginalBoundaryRespecting { get; set; }

        /// <summary>
        /// Layer of representation points; RelativePosition belongs with it.
        /// </summary>
        IFeatureLayer RepresentationPointsLayer { get; set; }
        /// <summary>
        /// Position of a catchment feature relative to its representation point.
        /// </summary>
        CatchmentFeatureRelativePosition RelativePosition { get; set; }
    }
}
