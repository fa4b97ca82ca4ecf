namespace FOG.Project.HystemExtran7 {

    using System.Collections.Generic;
    using ESRI.ArcGIS.Carto;
    using FOG.Interfaces;
    using FOG.Project.Catchment;
    using FOG.Project.HystemExtran7.Catchment.Assign;

    /// <summary>
    /// Specifies a common logic of the options for sitedata assigning.
    /// </summary>
    internal interface IHe7AutomaticSiteAssigningOptions : IAutomaticAssigningOptions {
        /// <summary>
        /// Gets or sets whether the source objects are gotten from selected features.
        /// </summary>
        bool SelectedSiteData { get; set; }

        /// <summary>
        /// Gets or sets options for sitedata assigning method.
        /// </summary>
        SiteAreaAssignmentMethod Method { get; set; }

        /// <summary>
        /// Gets or sets rule according to site data orientation.
        /// </summary>
        ThiessenBoundaryRespecting OriginalBoundaryRespecting { get; set; }

        /// <summary>
        /// Gets or sets the qualities of site data source type.
        /// </summary>
        SiteLayerListType SiteLayerListType { get; set; }

        /// <summary>
        /// Gets or sets the specific site layers in case <see cref="SiteLayerListType"/> value is eqaul to <see cref="SiteLayerListType.SpecificSiteLayerList"/>
        /// </summary>
        IList<IFogSiteLayer> SiteLayers { get; set; }

        /// <summary>
        /// Layer of representation points; RelativePosition belongs with it.
        /// </summary>
        IFeatureLayer RepresentationPointsLayer { get; set; }
        SiteFeatureRelativePosition RelativePosition { get; set; }
    }
}
