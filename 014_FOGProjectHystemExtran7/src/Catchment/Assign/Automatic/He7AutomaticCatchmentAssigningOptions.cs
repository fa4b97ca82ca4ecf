namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic {

    using ESRI.ArcGIS.Carto;
    using FOG.Project.Catchment;

    /// <summary>
    /// Specifies the catchment options for automatic area assignment.
    /// </summary>
    public class He7AutomaticCatchmentAssigningOptions : AutomaticAssigningOptions, IHe7AutomaticCatchmentAssigningOptions {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public He7AutomaticCatchmentAssigningOptions() {
            RemoveExistingConnections = false;
            Method = CatchmentAssigningMethod.ClosestArea;
            OriginalBoundaryRespecting = ThiessenBoundaryRespecting.RespectAll;
        }

        /// <summary>
        /// Gets or sets whether the source objects gotten from selected features.
        /// </summary>
        public bool SelectedCatchments { get; set; }

        /// <summary>
        /// Gets or sets the catchment assignment method.
        /// </summary>
        public CatchmentAssigningMethod Method { get; set; }

        /// <summary>
        /// Gets whether it is allowed to break the runoff source connections of assignment scope
        /// selected connection points and source object.
        /// </summary>
        public override bool BreakEachRunoffSourceConnectionsOfScope {
            get { return RemoveExistingConnections && (!SelectedConnectionPoints || SelectedCatchments); }
        }

        /// <summary>
        /// Gets or sets rule according to catchment orientation.
        /// </summary>
        public ThiessenBoundaryRespecting OriginalBoundaryRespecting { get; set; }

        public IFeatureLayer RepresentationPointsLayer { get; set; }
        public CatchmentFeatureRelativePosition RelativePosition { get; set; }
    }
}
