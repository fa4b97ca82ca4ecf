/*
 * Walks every site layer of the runoff dataset and, for each layer, builds a catchment
 * intersection index between the catchments element and that layer's element. It then passes the
 * runoff source OIDs that have an intersection to a runoff source connection breaking strategy.
 * The catchment side can be narrowed to the current catchment selection through UseSelectionOnly,
 * which CreateCatchmentQueryFilter reads. Progress is split into one share per layer, and each
 * layer's share is split again into indexing and breaking.
 */
using FOG.Common;
using FOG.Common.ArcGisSystem;
using FOG.Interfaces;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment;
using FOG.Project.HystemExtran7.Catchment.Connection;
using ESRI.ArcGIS.Geodatabase;
using System.Linq;

namespace FOG.Project.HystemExtran7.Catchment.Assign
{
    /// <summary>
    /// Both constructor arguments are required; ProgressBar and UseSelectionOnly are set afterwards
    /// and are read by BreakInvalidSiteDataConnections.
    /// </summary>
    public class He7InvalidSiteAreasConnectionBreakingStrategy : IHe7SiteAreasConnectionBreakingStrategy
    {
        readonly ICatchmentIntersectionConstructorFactory m_catchmentIntersectionConstructorFactory;

        public He7InvalidSiteAreasConnectionBreakingStrategy(IFogStructure structure, ICatchmentIntersectionConstructorFactory catchmentIntersectionConstructorFactory)
        {
            if (null == structure)
            {
                throw new System.ArgumentNullException("structure");
            }
            if (null == catchmentIntersectionConstructorFactory)
            {
                throw new System.ArgumentNullException("catchmentIntersectionConstructorFactory");
            }
            m_catchmentIntersectionConstructorFactory = catchmentIntersectionConstructorFactory;
            Structure = structure;
        }


        IFogStructure Structure { get; set; }

        public IFogProgressBar ProgressBar { get; set; }

        /// <summary>
        /// break site conenction for catchments which is not in current selection.
        /// </summary>
        public bool UseSelectionOnly
        {
            get;
            set;
        }

        /// <summary>
        /// break site data connection of not intersecting sites (and for sites completly outside of catchment)
        /// </summary>
        public void BreakInvalidSiteDataConnections()
        {
            if (null == ProgressBar)
            {
                // A dummy bar replaces a missing one, so the share calls below need no null
                // checks.
                ProgressBar = new Common.ProgressBars.DummyProgressBar();
            }

            // One share per site layer; each layer's coverer is disposed before the next layer
            // starts.
            ProgressBar.PrepareSimpleTaskSharing(Structure.RunoffDataset.Layers.Count);
            foreach (var siteLayer in Structure.RunoffDataset.Layers)
            {
                using (var bar = ProgressBar.CreateShareCoverer())
                {
                    BreakInvalidSiteDataConnections(siteLayer, bar);
                }
            }
        }


        void BreakInvalidSiteDataConnections(IFogSiteLayer siteLayer, IFogProgressBar progressBar)
        {
            var sourceElement = siteLayer.Element;
            // Layers with no element or an empty element are skipped before the progress bar is
            // split.
            if (null == sourceElement || sourceElement.IsEmpty)
            {
                return;
            }
            // Two shares: building the intersection index, then breaking the connections.
            progressBar.PrepareSimpleTaskSharing(2);
            FogCatchmentIntersectionCollection intersections;
            using (var bar = progressBar.CreateShareCoverer())
            {
                var catchmentIndex = new He7CatchmentIntersectionIndexConstructor(Structure[StructureConstants.Catchments.ELEMENT_NAME],
                    sourceElement, m_catchmentIntersectionConstructorFactory);

                IHe7RunoffSourceAssignmentDataset catchmentModel = (IHe7RunoffSourceAssignmentDataset)Structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(sourceElement);
                IQueryFilter query = CreateCatchmentQueryFilter();
                var runoffSourceQuery = catchmentModel.CreateAllPossiblyCatchmentDependentQuery(null);
                // The catchment filter may be null (see CreateCatchmentQueryFilter), and the
                // intersections must be built here before the second share reads them.
                intersections = catchmentIndex.Create(query, runoffSourceQuery, bar);
            }

            using (var bar = progressBar.CreateShareCoverer())
            {

                IHe7SiteAreaConnectionBreakingStrategy strategy = new He7RunoffSourceConnectionBreakingStrategy()
                {
                    Structure = Structure
                };
                strategy.ProgressBar = bar;
                int[] runoffSourceOids = intersections.GetAllOidsHavingIntersection().ToArray();
                // With no intersecting OIDs, the strategy is never called for this layer.
                if (runoffSourceOids.Length == 0)
                {
                    return;
                }
                strategy.BreakSiteConnections(sourceElement, new He7RunoffSourceFeaturesSelectorByOids(sourceElement, runoffSourceOids));
            }

        }

        /// <summary>
        /// Returns null unless UseSelectionOnly is set and the catchment layer has a selection. For
        /// example, with OIDs 3 and 7 selected, the filter combines the catchment id field with an
        /// OID in-list clause for 3 and 7.
        /// </summary>
        IQueryFilter CreateCatchmentQueryFilter()
        {
            IQueryFilter query = null;
            if (UseSelectionOnly)
            {
                var catchment = Structure[StructureConstants.Catchments.ELEMENT_NAME];
                var ids = GdbUtils.GetSelectedOids(catchment.ESRIFeatureLayer, null).ToList();
                if (ids.Count > 0)
                {

                    query = GdbUtils.CreateQueryFilter(StructureConstants.Catchments.CATCHMENT_ID,
                        FogQueryConstructor.FieldInList(catchment.Fields.OIDFieldName, ids));
                }
            }
            return query;
        }

    }


}
