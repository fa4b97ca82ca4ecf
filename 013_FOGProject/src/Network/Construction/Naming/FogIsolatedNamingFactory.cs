using System.Collections.Generic;

using FOG.Interfaces;

namespace FOG.Project.Network.Construction.Naming
{
	/// <summary>
	/// Wraps a parent factory and caches each strategy it returns, keyed by the element's
	/// InternalName. There are separate caches for sequence strategies and single-item strategies.
	/// The parent is asked only on a cache miss. After that, every request for an element with the
	/// same InternalName gets the same strategy instance, including its counter and known ids. Such
	/// a repeat can come from the same element or a different one.
	/// </summary>
	public class FogIsolatedNamingFactory : IFogNamingStrategyFactory
	{
		private readonly IFogNamingStrategyFactory m_parentFactory;
		private readonly Dictionary<string, IFogNamingStrategy> m_singleNamingCache = new Dictionary<string, IFogNamingStrategy>();
		private readonly Dictionary<string, IFogNamingStrategy> m_sequenceNamingCache = new Dictionary<string, IFogNamingStrategy>();

		public FogIsolatedNamingFactory(IFogNamingStrategyFactory parentFactory)
		{
			m_parentFactory = parentFactory;
		}

		public IFogNamingStrategy CreateSequenceNamingStrategy(IFogElement element)
		{
			// A hit returns the cached instance without asking the parent again, so ids generated
			// earlier through it stay reserved.
			if (m_sequenceNamingCache.TryGetValue(element.InternalName, out IFogNamingStrategy namingStrategy))
			{
				return namingStrategy;
			}

			namingStrategy = m_parentFactory.CreateSequenceNamingStrategy(element);
			RegisterSequenceNamingStrategy(namingStrategy, element);

			return namingStrategy;
		}

		/// <summary>
		/// Virtual, so an override can decide which key or keys the new strategy is stored under.
		/// The base version uses only the requesting element's InternalName.
		/// </summary>
		protected virtual void RegisterSequenceNamingStrategy(IFogNamingStrategy namingStrategy, IFogElement requestingElement)
		{
			RegisterSequenceNamingStrategy(namingStrategy, requestingElement.InternalName);
		}

		protected void RegisterSequenceNamingStrategy(IFogNamingStrategy namingStrategy, string requestingElementName)
		{
			// Indexer assignment, so registering an existing name replaces the earlier strategy
			// rather than throwing.
			m_sequenceNamingCache[requestingElementName] = namingStrategy;
		}

		public IFogNamingStrategy CreateSingleItemNamingStrategy(IFogElement element)
		{
			if (m_singleNamingCache.TryGetValue(element.InternalName, out IFogNamingStrategy namingStrategy))
			{
				return namingStrategy;
			}

			namingStrategy = m_parentFactory.CreateSingleItemNamingStrategy(element);
			RegisterSingleNamingStrategy(namingStrategy, element);

			return namingStrategy;
		}
		
		protected virtual void RegisterSingleNamingStrategy(IFogNamingStrategy namingStrategy, IFogElement requestingElement)
		{
			RegisterSingleNamingStrategy(namingStrategy, requestingElement.InternalName);
		}

		protected void RegisterSingleNamingStrategy(IFogNamingStrategy namingStrategy, string requestingElementName)
		{
			m_singleNamingCache[requestingElementName] = namingStrategy;
		}
	}
}
