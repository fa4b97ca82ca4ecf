using System;
using System.Linq;
using System.Reflection;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Structure.Core;
using FOG.Project.Structure.Descriptions;
using FOG.Project.Structure.Localization;

namespace FOG.Project.Structure
{
	/// <summary>
	///     Provides structure description of the database loaded from an assembly resource.
	/// </summary>
	public sealed class FogDbContextDefinitionFactory : FogStructureFactory
	{
		#region Construction

		/// <summary>
		///     Creates object with specified assembly.
		/// </summary>
		/// <param name="assembly">Assembly from which we shoud load descriptions of the database.</param>
		public FogDbContextDefinitionFactory(Assembly assembly, string resource)
		{
			if (assembly == null)
			{
				throw new ArgumentNullException(nameof(assembly));
			}
			if(resource == null)
			{
				throw new ArgumentNullException(nameof(resource));
			}
			m_assembly = assembly;
			m_resource = resource;
		}

		#endregion Construction

		#region FogStructureFactory

		/// <summary>
		///     Loads structure.
		/// </summary>
		/// <returns>
		///     Structure description.
		/// </returns>
		public override StructureDescription CreateStuctureDescription()
		{
			// The cache is per instance, so each factory loads the description from its own
			// assembly and resource once and then returns that cached result.
			if (m_structureDescription == null)
			{
				m_structureDescription = DeserializeSubstructureDescription(m_resource, m_assembly);
			}
			return m_structureDescription;
		}

		/// <summary>
		///     Loads structure.
		/// </summary>
		/// <returns>
		///     Structure localizations.
		/// </returns>
		public override StructureLocalizationDescription[] CreateStuctureLocalizations()
		{
			// A new array is built on each call, with only the "en" culture.
			return new[]
				   {
					   new StructureLocalizationDescription
					   {
						   Culture = "en"
					   }
				   };
		}

		#endregion FogStructureFactory

		#region Fields

		/// <summary>
		/// Both values are checked for null in the constructor, so they are never null here.
		/// </summary>
		private readonly Assembly m_assembly;

		private readonly string m_resource;

		/// <summary>
		///     Structure description.
		///     Cached per factory.
		/// </summary>
		private StructureDescription m_structureDescription;

		#endregion Fields
	}
}
