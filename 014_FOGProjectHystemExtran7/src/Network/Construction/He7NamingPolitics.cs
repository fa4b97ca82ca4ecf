/*
 * Naming policy for He7 projects in which some layers share one ID namespace. The constructor
 * defines two groups. The same grouping object goes to the isolated naming factory, the local
 * duplicates collector, the single-ID uniqueness verifier and the unique ID collector, so naming,
 * duplicate checks and ID collection all treat a group as one namespace. The existing IDs that
 * seed a naming strategy come from every layer in the requesting element's group.
 */
using System.Collections.Generic;
using System.Linq;

using FOG.Interfaces;
using FOG.Project.Network.Construction.Naming;
using FOG.Project.Validation.Layers;

namespace FOG.Project.HystemExtran7.Network.Construction {
    internal class He7NamingPolitics : FogNamingPolitics {
        private readonly FogSharedNamespaceElements m_sharedNamespaceElements = new FogSharedNamespaceElements();

        public He7NamingPolitics(IFogStructure structure)
            : base(structure) {
            // The area layers (building, road, green, water and virtual area) form one namespace,
            // so their IDs are checked and seeded together.
            m_sharedNamespaceElements.Add(FogPredefinedLayerNames.BUILDING, 
                                          FogPredefinedLayerNames.ROAD, 
                                          FogPredefinedLayerNames.GREEN, 
                                          FogPredefinedLayerNames.WATER, 
                                          FogPredefinedLayerNames.VIRTUAL_AREA);
            
            // Catchment and sanitary catchment form a second, separate group.
            m_sharedNamespaceElements.Add(FogPredefinedLayerNames.CATCHMENT, 
                                          FogPredefinedLayerNames.SANITARY_CATCHMENT);
        }

        public override IFogNamingStrategyFactory CreateIsolatedNamingFactory() {
            return new He7IsolatedNamingFactory(this) {
                SharedNamespaceElements = m_sharedNamespaceElements
            };
        }

        protected override void InitializeNamingStrategyWithExistingIds(FogNamingStrategy namingStrategy, IFogElement requestingElement) {
            IEnumerable<string> sharedNamespaceGroup = m_sharedNamespaceElements.GetSharedNamespaceGroup(requestingElement);

            // Each group member name is resolved to its element in the structure, so the strategy
            // is seeded with existing IDs from all of them at once.
            namingStrategy.InitializeWithExistingIds(
                sharedNamespaceGroup.Select(namespaceComponent => Structure[namespaceComponent])
                                    .ToArray()
            );
        }

        public override IFogLocalDuplicatesCollector CreateLocalDuplicatesCollector() {
            return new FogLocalDuplicatesCollector {
                // shares element in its check also
                    SharedNamespaceElements = m_sharedNamespaceElements
            };
        }

        public override IFogSingleIdUniquenessVerifier CreateSingleIdUniquenessVerifier() {
            return new FogSingleIdUniquenessVerifier {
                SharedNamespaceElements = m_sharedNamespaceElements
            };
        }

        public override IFogUniqueIdCollector CreateUniqueIdCollector() {
            return new FogUniqueIdCollector {
                SharedNamespaceElements = m_sharedNamespaceElements
            };
        }
    }
}
