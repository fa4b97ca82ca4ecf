/*
 * Topology rule for overlapping areas. The constructor fixes its type and display name, and
 * CreateValidator returns an overlap validator that points back at this rule. Copies start as
 * plain new instances, which the base Clone then fills with the shared settings.
 */
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common.Properties;
using FOG.Interfaces;
using FOG.Project.Topology.Validators;

namespace FOG.Project.Topology.Rules
{
    public class FogTopologyOverlapRule: FogTopologyRule, IFogTopologyOverlapRule
    {
        public FogTopologyOverlapRule()
        {
            Type = FogTopologyRuleType.AreaNoOverlap;
            Name = Resources.TOPOLOGY_AREA_NO_OVERLAP_NAME;
        }

        public override IFogTopologyRuleValidator CreateValidator(IFogElementGeometryValidator validator, IQuickIntersectionClassConstructor intersectionClassConstructor)
        {
            var overlapRuleValidator = new FogTopologyOverlapRuleValidator(intersectionClassConstructor)
            {
                Rule = this,
            };

            return overlapRuleValidator;
        }

        protected override FogTopologyRule InstantiateRuleCopy()
        {
            return new FogTopologyOverlapRule();
        }
    }
}
