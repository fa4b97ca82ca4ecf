/*
 * Keeps one split naming strategy per element. The strategy is created and initialized with that
 * element's existing IDs on the first request and returned as is afterwards. This way an element's
 * sequence state persists across requests instead of being rebuilt each time.
 */
using System.Collections.Generic;
using FOG.Common;
using FOG.Interfaces;
using JetBrains.Annotations;

namespace FOG.Project.Catchment.Split
{
    public class FogSplitNamingStrategyCollection : IFogSplitNamingStrategyCollection
    {
        private readonly IFogNamingStrategyFactory m_namingStrategyFactory;
        private Dictionary<IFogElement, IFogSplitNamingStrategy> m_strategyForElement = new Dictionary<IFogElement, IFogSplitNamingStrategy>();

        public FogSplitNamingStrategyCollection([NotNull]IFogNamingStrategyFactory namingStrategyFactory)
        {
            // The factory is required because every strategy created here is built from it.
            if(namingStrategyFactory == null) {
                throw new System.ArgumentNullException("namingStrategyFactory");
            }
            m_namingStrategyFactory = namingStrategyFactory;
        }

        public IFogSplitNamingStrategy GetOrCreateForElement(IFogElement element)
        {
            if (m_strategyForElement.TryGetValue(element, out var strategy))
            {
                return strategy;
            }
            m_strategyForElement[element] = (strategy = new FogSplitNamingStrategy(m_namingStrategyFactory));
            strategy.InitializeWithExistingIds(element);
            return strategy;
        }
    }
}
