/*
 * Describes a rule type through a prototype rule. Name and type come from the prototype, with
 * fallbacks when none is set, and CreateRule hands out clones of it.
 */
using FOG.Common.Properties;
using FOG.Interfaces;

namespace FOG.Project.Topology.Rules
{
    public class FogTopologyRuleTypeInfo: IFogTopologyRuleTypeInfo
    {
        public FogTopologyRuleTypeInfo()
        {
        }

        public string Name
        {
            get
            {
                return RulePrototype == null ? Resources.TOPOLOGY_AREA_UNSPECIFIED_NAME : RulePrototype.Name;
            }
        }

        public string Description { get; set; }

        public FogTopologyRuleType Type
        {
            get { return RulePrototype == null ? FogTopologyRuleType.None : RulePrototype.Type; }
        }

        public IFogTopologyRule RulePrototype { get; set; }

        public bool IsValid
        {
            get { return RulePrototype != null; }
        }

        /// <summary>
        /// Needs a prototype, and IsValid reports whether one is set. Each call returns a separate
        /// clone, so editing a created rule does not alter the prototype.
        /// </summary>
        public IFogTopologyRule CreateRule()
        {
            return RulePrototype.Clone();
        }
    }
}
