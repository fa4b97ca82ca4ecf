/*
 * Topology rule for gaps between areas. It carries an Area threshold that defaults to 5, creates a
 * gap validator bound to itself, and extends copying so clones keep the threshold.
 */
using ESRI.ArcGIS.ArcMapUI;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Topology.Validators;
using System;
using System.Collections.Generic;
using FOG.Common.Properties;

namespace FOG.Project.Topology.Rules
{
    public class FogTopologyGapRule: FogTopologyRule, IFogTopologyGapRule
    {
        public const double DEFAULT_GAP_AREA = 5;

        public double Area { get; set; }

        public FogTopologyGapRule()
        {
            Area = DEFAULT_GAP_AREA;
            Type = FogTopologyRuleType.AreaNoGaps;
            Name = Resources.TOPOLOGY_AREA_NO_GAPS_NAME;
        }

        public override IFogTopologyRuleValidator CreateValidator(IFogElementGeometryValidator validator, IQuickIntersectionClassConstructor intersectionClassConstructor)
        {
            return new FogTopologyGapRuleValidator(intersectionClassConstructor) { Rule = this };
        }

        protected override FogTopologyRule InstantiateRuleCopy()
        {
            return new FogTopologyGapRule();
        }

        /// <summary>
        /// The base handles name, type, active flag and classes. Only Area is added here, so a
        /// clone keeps a changed threshold instead of the constructor's default.
        /// </summary>
        protected override void CopyTo(FogTopologyRule copyRule)
        {
            base.CopyTo(copyRule);

            ((FogTopologyGapRule) copyRule).Area = Area;
        }
    }
}
