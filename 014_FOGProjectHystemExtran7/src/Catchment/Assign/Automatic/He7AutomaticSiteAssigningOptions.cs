namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic {

    using System.Collections.Generic;
    using ESRI.ArcGIS.Carto;
    using FOG.Interfaces;
    using FOG.Project.Catchment;

    /// <summary>
    /// Specifies the sitedata options for automatic area assignment.
    /// </summary>
    public class He7AutomaticSiteAssigningOptions : AutomaticAssigningOptions, IHe7AutomaticSiteAssigningOptions {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public He7AutomaticSiteAssigningOptions() {
            this.Method = SiteAreaAssignmentMethod.NearestArea;
            this.RemoveExistingConnections = false;
            OriginalBoundaryRespecting = ThiessenBoundaryRespecting.RespectAll;
        }

        /// <summary>
        /// Gets or sets the sitedata assignment method.
        /// </summary>
        public SiteAreaAssignmentMethod Method { get; set; }

        /// <summary>
        /// Gets or sets rule according to site data orientation.
        /// </summary>
        public ThiessenBoundaryRespecting OriginalBoundaryRespecting { get; set; }

        /// <summary>
        /// Gets or sets whether the source objects gotten from selected features.
        /// </summary>
        public bool SelectedSiteData { get; set; }

        /// <summary>
        /// Gets whether it is allowed to break the runoff source connections of assignment scope
        /// selected connection points and source object.
        /// </summary>
        public override bool BreakEachRunoffSourceConnectionsOfScope {
            get { return RemoveExistingConnections && (!SelectedConnectionPoints || SelectedSiteData); }
        }

        /// <summary>
        /// Gets or sets the qualities of site data source type.
        /// </summary>
        public SiteLayerListType SiteLayerListType { get; set; }

        /// <summary>
        /// Gets or sets the specific site layers in case <see cref="SiteLayerListType"/> value is eqaul to <see cref="SiteLayerListType.SpecificSiteLayerList"/>
        /// </summary>
        public IList<IFogSiteLayer> SiteLayers { get; set; }
        /// <summary>
        /// Layer of representation points, used together with RelativePosition.
        /// </summary>
        public IFeatureLayer RepresentationPointsLayer { get; set; }
        public SiteFeatureRelativePosition RelativePosition { get; set; }
    }
}
