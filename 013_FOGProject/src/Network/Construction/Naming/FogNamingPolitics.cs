/*
 * Acts as the root naming factory and as a source of the helper objects used for naming checks.
 * Each strategy request builds a new strategy and fills its set of known ids from the requesting
 * element's table. Both strategy requests throw InvalidOperationException if no structure was
 * supplied. CreateIsolatedNamingFactory wraps this object in a caching factory, so repeated
 * requests through the wrapper reuse one strategy per element name.
 */
using System;

using FOG.Interfaces;
using FOG.Project.Network.Construction.Naming;
using FOG.Project.Validation.Layers;

namespace FOG.Project.Network.Construction.Naming
{
	public class FogNamingPolitics : IFogNamingPolitics, IFogNamingStrategyFactory
	{
		public FogNamingPolitics(IFogStructure structure)
		{
			Structure = structure;
		}

		protected IFogStructure Structure { get; private set; }

		/// <summary>
		/// Each call reads the element's table again and returns an independent strategy whose
		/// counter starts at zero.
		/// </summary>
		public IFogNamingStrategy CreateSequenceNamingStrategy(IFogElement element)
		{
			Validate();
			var namingStrategy = new FogNamingStrategy();

			InitializeNamingStrategyWithExistingIds(namingStrategy, element);

			return namingStrategy;
		}

		public IFogNamingStrategy CreateSingleItemNamingStrategy(IFogElement element)
		{
			Validate();
			var namingStrategy = new FogSingleItemNamingStrategy();

			InitializeNamingStrategyWithExistingIds(namingStrategy, element);

			return namingStrategy;
		}

		/// <summary>
		/// Virtual, so an override can seed the strategy from more than the requesting element. The
		/// base version passes only that one element.
		/// </summary>
		protected virtual void InitializeNamingStrategyWithExistingIds(FogNamingStrategy namingStrategy, IFogElement requestingElement)
		{
			namingStrategy.InitializeWithExistingIds(requestingElement);
		}

		public virtual IFogNamingStrategyFactory CreateIsolatedNamingFactory()
		{
			return new FogIsolatedNamingFactory(this);
		}

		public virtual IFogLocalDuplicatesCollector CreateLocalDuplicatesCollector()
		{
			return new FogLocalDuplicatesCollector();
		}

		public virtual IFogSingleIdUniquenessVerifier CreateSingleIdUniquenessVerifier()
		{
			return new FogSingleIdUniquenessVerifier();
		}
		
		public virtual IFogUniqueIdCollector CreateUniqueIdCollector()
		{
			return new FogUniqueIdCollector();
		}

		private void Validate()
		{
			if (Structure == null)
			{
				throw new InvalidOperationException("Structure is not defined");
			}
		}
	}
}
