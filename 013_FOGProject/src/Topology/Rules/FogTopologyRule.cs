/*
 * Base for topology rules, holding the involved feature classes, active flag, type and name. Clone
 * is a template: a subclass supplies a blank instance through InstantiateRuleCopy and CopyTo fills
 * it. Subclasses override CopyTo to add their own fields after calling the base.
 */
using FOG.Common;
using FOG.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.Topology.Rules
{
    public abstract class FogTopologyRule: IFogTopologyRule
    {
        public IFogTopologyFeatureClass[] Classes { get; set; }

        public bool Active { get; set; }

        public FogTopologyRuleType Type { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Yields an empty sequence instead of null when no classes are set, so callers can
        /// enumerate without a null check.
        /// </summary>
        IEnumerable<IFogTopologyFeatureClass> IFogTopologyRule.TopologyFeatureClasses
        {
            get { return Classes ?? Enumerable.Empty<IFogTopologyFeatureClass>(); }
        }

        /// <summary>
        /// New rules start active.
        /// </summary>
        protected FogTopologyRule()
        {
            Active = true;
        }

        public IFogTopologyRule Clone()
        {
            FogTopologyRule copy = InstantiateRuleCopy();
            CopyTo(copy);
            return copy;
        }

        protected virtual void CopyTo(FogTopologyRule copyRule)
        {
            copyRule.Active = Active;
            copyRule.Name = Name;
            copyRule.Type = Type;

            // The copy gets its own array holding the same class objects, so replacing an entry in
            // one rule's array leaves the other's alone. With null Classes the copy keeps whatever
            // its new instance had.
            if (Classes != null)
            {
                copyRule.Classes = new IFogTopologyFeatureClass[Classes.Length];
                Array.Copy(Classes, copyRule.Classes, Classes.Length);
            }
        }

        public abstract IFogTopologyRuleValidator CreateValidator(IFogElementGeometryValidator validator, IQuickIntersectionClassConstructor intersectionClassConstructor);

        protected abstract FogTopologyRule InstantiateRuleCopy();
    }
}
