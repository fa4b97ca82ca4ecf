/*
 * Adapts the core batch site-data assignment for HystemExtran 7. AssignSiteLayers first loads the
 * connection-point set and prepares a runoff-source connection-type dictionary, and only then runs
 * the base assignment. CreateSiteAreaClassAssigner hands both of these to every class assigner it
 * builds. A class assigner created before AssignSiteLayers has run would get a null dictionary and
 * a connection-point set that was never initialized. Site layers must pass the base compatibility
 * check, and under the intersect-with-selected-runoff-areas method they must also hold polygons.
 */
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic {
    /// <summary>
    /// This class supports the batch assigning of site areas of a project for HystemExtran 7
    /// </summary>
    internal class He7BatchSiteAreaAssigner : HeCoreBatchSiteDataAssigner {
        /// <summary>
        /// Null until AssignSiteLayers runs. Each call replaces it with a newly prepared
        /// dictionary.
        /// </summary>
        private He7RunoffSourceConnectionTypeDictionary m_runoffSourceConnectionTypeDictionary;
        /// <summary>
        /// One set per batch assigner. It is shared by reference with every class assigner it
        /// creates, so re-initializing it affects all of them.
        /// </summary>
        private readonly IHeCoreAssignableConnectionPoints m_connectionPoints=new He7AssignableConnectionPoints();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="structure">The used structure</param>
        public He7BatchSiteAreaAssigner(IFogStructure structure)
            : base(structure) {
        }

        /// <summary>
        /// Creates the site area class assigner for HystemExtran 7
        /// </summary>
        /// <returns>The site area class assigner</returns>
        protected override HeCoreSiteAreaClassAssigner CreateSiteAreaClassAssigner() {
            // DomainExtent is calculated again on every call to this factory rather than cached.
            return new He7SiteAreaClassAssigner {
                                                         Structure = Structure,
                                                         ConnectionPoints = m_connectionPoints,
                                                         DomainExtent = CalculateAssignmentDomainExtent(),
                                                         RunoffSourceConnectionTypeDictionary = m_runoffSourceConnectionTypeDictionary
                                                 };
        }

        protected override void AssignSiteLayers(
            IFogConnectionTableRowCollection connectionTableRowCollection) {
            // The points come from the structure's connection point element. The next line limits
            // them to selected points when the options ask for that.
            m_connectionPoints.Initialize(Structure[StructureConstants.ConnectionPoints.ELEMENT_NAME]);
            m_connectionPoints.UseSelectedConnectionPointsOnly = Options.SelectedConnectionPoints;

            m_runoffSourceConnectionTypeDictionary = new He7RunoffSourceConnectionTypeDictionary {Structure=Structure};
            m_runoffSourceConnectionTypeDictionary.Prepare();

            // The base assignment runs only after both shared objects are ready.
            base.AssignSiteLayers(connectionTableRowCollection);
        }

        /// <summary>
        /// If the base check rejects the layer, the result is false and the method check is
        /// skipped.
        /// </summary>
        protected override bool CheckIfSiteLayerIsCompatibeWithOptions(IFogSiteLayer siteLayer) {
            if (base.CheckIfSiteLayerIsCompatibeWithOptions(siteLayer)) {
                // Options must implement IHe7AutomaticSiteAssigningOptions, or the cast throws.
                // Under the intersect method, a polygon layer passes and a point or line layer is
                // rejected.
                if (((IHe7AutomaticSiteAssigningOptions)Options).Method == SiteAreaAssignmentMethod.IntersectWithSelectedRunoffAreas) {
                    return siteLayer.Element.GeometryType == GeometryType.Polygon;
                } else {
                    // Every other method accepts any layer that passed the base check.
                    return true;
                }
            } else {
                return false;
            }
        }
    }
}
