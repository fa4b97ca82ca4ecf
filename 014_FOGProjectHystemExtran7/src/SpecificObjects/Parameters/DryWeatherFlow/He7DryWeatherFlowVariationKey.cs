/*
 * Identifies a dry weather flow variation by the pair of pattern ID and factor type. Equality,
 * hashing and the string form all use both parts, so two variations sharing a pattern but
 * differing in type get different keys.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
	internal class He7DryWeatherFlowVariationKey : IHe7DryWeatherFlowVariationKey
	{
		public He7DryWeatherFlowVariationKey(string patternId, He7DryWeatherFlowFactorType factorType)
		{
			// A null pattern ID is rejected, so every key carries a pattern string.
			if (patternId == null) { throw new ArgumentNullException("patternId"); }

			PatternId = patternId;
			FactoryType = factorType;
		}

		public string PatternId { get; private set; }

		public He7DryWeatherFlowFactorType FactoryType { get; private set; }

		public bool IsEqual(IFogUniqueRowId other)
		{
			// Unlike Equals, this throws for a different ID type instead of returning false.
			if (!(other is IHe7DryWeatherFlowVariationKey))
            { throw new InvalidOperationException("Incompatible id type"); }

			var otherKey = (IHe7DryWeatherFlowVariationKey) other;
			// The pattern comparison is an ordinal, case-sensitive string comparison.
			return PatternId == otherKey.PatternId && FactoryType == otherKey.FactoryType;
		}

		/// <summary>
		/// Both parts are combined so that keys equal under Equals hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return (PatternId ?? String.Empty).GetHashCode() ^ FactoryType.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (!(obj is IHe7DryWeatherFlowVariationKey)) { return false; }

			return IsEqual((IFogUniqueRowId) obj);
		}

		public override string ToString()
		{
			return String.Format("{0} {1}", PatternId ?? String.Empty, FactoryType);
		}
	}
}
