/*
 * A naming factory whose registrations spread across shared namespaces: when a naming strategy is
 * registered for an element, the base registration is repeated for each element name in that
 * element's shared namespace group, so all layers in one group get the same strategy.
 */
using FOG.Interfaces;
using FOG.Project.Network.Construction.Naming;

namespace FOG.Project.HystemExtran7.Network.Construction {
    internal class He7IsolatedNamingFactory : FogIsolatedNamingFactory {
        public He7IsolatedNamingFactory(IFogNamingStrategyFactory parentFactory)
            : base(parentFactory) {
            // This grouping applies until a caller assigns another one; He7NamingPolitics sets its
            // own configured instance through the object initializer.
            SharedNamespaceElements = new FogSharedNamespaceElements();
        }

        public IFogSharedNamespaceElements SharedNamespaceElements {
            get;
            set;
        }

        protected override void RegisterSequenceNamingStrategy(IFogNamingStrategy namingStrategy, IFogElement requestingElement) {
            foreach (string sharedNamespaceElement in SharedNamespaceElements.GetSharedNamespaceGroup(requestingElement)) {
                base.RegisterSequenceNamingStrategy(namingStrategy, sharedNamespaceElement);
            }
        }

        protected override void RegisterSingleNamingStrategy(IFogNamingStrategy namingStrategy, IFogElement requestingElement) {
            foreach (string sharedNamespaceElement in SharedNamespaceElements.GetSharedNamespaceGroup(requestingElement)) {
                base.RegisterSingleNamingStrategy(namingStrategy, sharedNamespaceElement);
            }
        }
    }
}
