/*
 * Concrete runoff-source target class for a site element given by name. The constructor binds the
 * element, its ID field, the catchment element and a cast HE7 runoff-source dataset. The collector
 * and error checker it creates both receive that same catchment element and dataset.
 */
namespace FOG.Project.HystemExtran7.Catchment.Assign.Manual.Targets
{
    using FOG.Common;
    using FOG.Interfaces;
    using FOG.Project.Catchment.Assignment.Manual;
    using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Collectors;
    using FOG.Project.HystemExtran7.Catchment.Assign.Manual.Errors;

    internal sealed class He7SiteTargetClass : He7RunoffSourceTargetClass
    {
        #region Constructors

        public He7SiteTargetClass(
            IFogStructure structure,
            string elementName)
        {
            Structure = structure;

            Element = structure[elementName];
            IdField = Element.Fields.IDField;
            CatchmentElement = structure[StructureConstants.Catchments.ELEMENT_NAME];

            // Element must be set before this line, which passes it to the catchment model. The
            // cast throws InvalidCastException on another dataset type.
            RunoffDataset = (IHe7RunoffSourceAssignmentDataset) structure.Catchment.CatchmentModel.CreateRunoffSourceDataset(Element);
        }

        #endregion

        #region Properties

        private IFogStructure Structure { get; set; }

        private IHe7RunoffSourceAssignmentDataset RunoffDataset { get; set; }

        public IFogElement CatchmentElement { get; private set; }

        #endregion

        #region Methods

        protected sealed override FogAssignEntityCollector CreateAssignableItemsCollector()
        {
            return CreateSiteAreaCollector();
        }

        private HeSiteRunoffSourceCollector CreateSiteAreaCollector()
        {
            // Builds the same site collector as the site strategy, from this class's catchment
            // element and dataset.
            HeSiteRunoffSourceCollector collector = new He7SiteRunoffSourceCollector();
            collector.CatchmentElement = CatchmentElement;
            collector.RunoffDataset = RunoffDataset;
            return collector;
        }

        protected override FogAssignErrorChecker CreateErrorChecker()
        {
            // The checker gets this target class, the shared dataset and catchment element, and
            // its own new connection-type finder bound to Structure.
            var errorChecker = new He7SiteRunoffSourceAssignErrorChecker();
            errorChecker.AssignTarget = this;
            errorChecker.RunoffDataset = RunoffDataset;
            errorChecker.CatchmentElement = CatchmentElement;
            errorChecker.ConnectionTypeFinder = new He7RunoffSourceConnectionTypeBatchFinder
                {
                    Structure = Structure,
                };
            return errorChecker;
        }

        #endregion
    }
}
