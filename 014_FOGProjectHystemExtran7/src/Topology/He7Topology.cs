/*
 * Sets up the topology for this project type. On Initialize the base setup runs first, then
 * default topology groups are built from the structure's runoff area types, and a fixed set of
 * overlap and gap rules is registered through AddRule. Validation reuses the base validator but
 * switches it to demo mode when the extension has no license or the license is a demo one for this
 * project type. Fixing uses three error correction strategies and keeps multipart features whole.
 */
using System.Collections.Generic;
using System.Linq;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;

using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Topology;
using FOG.Project.Topology.Fixing;
using FOG.Project.Topology.Validators;
using FOG.Project.Topology.Rules;

namespace FOG.Project.HystemExtran7.Topology
{
    /// <summary>
    /// HE7 project topology
    /// </summary>
    sealed class He7Topology : FogTopology
    {
        /// <summary>
        /// Filled by CreateDefaultTopologyGroups during Initialize and handed out as is by
        /// GetDefaultTopologyGroups, so it stays empty until Initialize has run.
        /// </summary>
        private readonly List<IFogTopologyGroup> m_defaultTopologyGroups = new List<IFogTopologyGroup>();

        public He7Topology(IFogProject project) : base(project) { }

        public override void Initialize()
        {
            // Base initialization comes first; the group and rule builders below read the
            // inherited Structure and register rules through the inherited AddRule.
            base.Initialize();
            CreateDefaultTopologyGroups();
            CreateDefaultTopologyRules();
        }

        public override IEnumerable<IFogTopologyGroup> GetDefaultTopologyGroups()
        {
            // Returns the live list rather than a copy, so callers see the groups only once
            // Initialize has filled it.
            return m_defaultTopologyGroups;
        }

        protected override FogTopologyValidator InstantiateTopologyValidator(IEnvelope areaToValidate)
        {
            var topologyValidator = base.InstantiateTopologyValidator(areaToValidate);
            // The null check comes first and || short-circuits, so IsDemoLicense is called only
            // when a license exists; a missing license counts as demo.
            topologyValidator.IsDemoMode = Project.ConfigurationManager.Extension.License == null ||
                                           Project.ConfigurationManager.Extension.License.IsDemoLicense(Project.ProjectType);
            return topologyValidator;
        }

        private void CreateDefaultTopologyGroups()
        {
            // One group per runoff area type grouping. The grouping key becomes the name, and the
            // classes are the grouping's non-null elements, made distinct and mapped to their ESRI
            // feature classes. Example: a key whose area types point to elements A, A and null
            // gives a group holding only A's feature class.
            IEnumerable<IFogTopologyGroup> groups = Structure.RunoffAreaTypes.Select(
                areaTypeGroup => new FogTopologyGroup
                {
                    Name = areaTypeGroup.Key,
                    Classes = areaTypeGroup.Where(areaType => areaType.Element != null).Select(areaType => areaType.Element).Distinct().Select(
                        areaElement => areaElement.ESRIFeatureClass)
                        .ToArray()
                });
            // The Select above is lazy, so it is enumerated here and reflects Structure as it is
            // at this moment.
            m_defaultTopologyGroups.AddRange(groups);
        }

        #region Fixing and correction strategies & Rules

        protected override bool SplitMultipartFeatures
        {
            // Returning false keeps multipart features whole during fixing.
            get { return false; }
        }

        protected override void InstantiateErrorCorrectionStrategies()
        {
            // The longest-edge strategy receives the inherited IntersectionClassConstructor, and
            // the priority strategy is built on this project's Structure.
            ErrorCorrectionStrategies = new List<IFogTopologyErrorCorrectionStrategy>
                                               {
                                                   new FogTopologyErrorCorrectionByGreatestAreaStrategy(),
                                                   new FogTopologyErrorCorrectionByLongestEdgeStrategy(IntersectionClassConstructor),
                                                   new He7TopologyErrorCorrectionByPriorityStrategy(Structure),
                                               };
        }

        /// <summary>
        /// Creates he7 project topology rules and adds them to default topology collection
        /// </summary>
        private void CreateDefaultTopologyRules()
        {
            // In GetTopologyRule the third argument picks an overlap rule (true) or a gap rule
            // (false), and the fourth sets Active. The site areas get both kinds of rule over the
            // same four element names, and every rule here is added as active.
            List<string> siteAreas = new List<string> {"Building", "Road", "Green", "Water"};
            AddRule(GetTopologyRule(Properties.Resources.RULE_SITE_AREAS_MUST_NOT_OVERLAP, siteAreas, true, true));
            AddRule(GetTopologyRule(Properties.Resources.RULE_SITE_AREAS_MUST_NOT_HAVE_GAPS, siteAreas, false, true));

            // Catchments and external areas are checked together, so overlaps and gaps between the
            // two element types are found as well as those within each.
            List<string> catchmentTypes = new List<string> {"Catchment", "ExternalAreas"};
            AddRule(GetTopologyRule(Properties.Resources.RULE_CATCHMENTS_AND_EXTERNAL_AREAS_MUST_NOT_OVERLAP, catchmentTypes, true, true));
            AddRule(GetTopologyRule(Properties.Resources.RULE_CATCHMENTS_AND_EXTERNAL_AREAS_MUST_NOT_HAVE_GAPS, catchmentTypes, false, true));

            List<string> sanitaryCatchmentTypes = new List<string> {"SanitaryCatchment"};
            AddRule(GetTopologyRule(Properties.Resources.RULE_SANITARY_CATCHMENTS_MUST_NOT_OVERLAP, sanitaryCatchmentTypes,
                                         true, true));
            AddRule(GetTopologyRule(Properties.Resources.RULE_SANITARY_CATCHMENTS_MUST_NOT_HAVE_GAPS, sanitaryCatchmentTypes,
                                         false, true));

            // From here on each set gets only an overlap rule and no gap rule.
            List<string> boundaryTypes = new List<string> {"Boundaries"};
            AddRule(GetTopologyRule(Properties.Resources.OVERLAP_BOUNDARIES, boundaryTypes, true, true));

            List<string> specialResolutionZones = new List<string> { "SpecialResolutionZones" };
            AddRule(GetTopologyRule(Properties.Resources.OVERLAP_SPECIAL_RESOLUTION_ZONES, specialResolutionZones, true, true));

            List<string> initialstates = new List<string> { "GroundtypeAreas" };
            AddRule(GetTopologyRule(Properties.Resources.OVERLAP_GROUNDCLASS_AREAS, initialstates, true, true));

            List<string> buildingMeasures = new List<string> { "Buildings", "Measures" };
            AddRule(GetTopologyRule(Properties.Resources.OVERLAP_BUILDINGS_AND_MEASURES, buildingMeasures, true, true));

            // Building, Green, Road, Water
            List<string> buildingSitearea = new List<string> { "Buildings", "Green", "Road", "Water" };
            // This rule uses the element name "Buildings", while the site-area rules above use
            // "Building". Each name is looked up separately in Structure.
            AddRule(GetTopologyRule(Properties.Resources.OVERLAP_BUILDINGS_SITE_AREAS, buildingSitearea, true, true));

            List<string> boundaryConditionsTypes = new List<string> { "BoundaryConditions" };
            AddRule(GetTopologyRule(Properties.Resources.OVERLAP_BOUNDARY_CONDITIONS, boundaryConditionsTypes, true, true));
        }

        /// <summary>
        /// Builds an overlap rule when overlapRule is true and a gap rule otherwise. Each element
        /// name is resolved through the Structure indexer, and the rule's class array keeps the
        /// order of the names given. Every class is marked editable, and the rule takes the
        /// supplied name and active flag.
        /// </summary>
        private FogTopologyRule GetTopologyRule(string ruleName, IEnumerable<string> elementNames, bool overlapRule, bool active)
        {
            FogTopologyRule topologyRule;
            if (overlapRule)
            {
                topologyRule = new FogTopologyOverlapRule();
            }
            else
            {
                topologyRule = new FogTopologyGapRule();
            }

            List<IFogElement> elements = elementNames.Select(name => Structure[name]).ToList();

            List<IFogTopologyFeatureClass> topologyClasses = new List<IFogTopologyFeatureClass>();
            foreach (var element in elements)
            {
                // Every participating feature class is marked editable, none read-only.
                var topologyClass = new FogTopologyFeatureClass
                {
                    FeatureClass = element.ESRIFeatureClass,
                    IsEditable = true
                };

                topologyClasses.Add(topologyClass);
            }

            topologyRule.Classes = topologyClasses.ToArray();
            topologyRule.Name = ruleName;
            topologyRule.Active = active;

            return topologyRule;
        }

        #endregion Fixing and correction strategies & Rules
    }
}
