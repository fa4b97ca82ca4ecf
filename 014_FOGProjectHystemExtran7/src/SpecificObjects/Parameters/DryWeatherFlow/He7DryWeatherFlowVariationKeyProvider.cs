/*
 * Derives variation keys from rows and writes keys back into rows. It reads the TimePatternId and
 * Type columns either from raw row buffers through the element or from wrapped rows. A missing
 * Type becomes Undefined. When one of the two key columns changes, CreateOldRowId rebuilds the key
 * as it was before the change. IsNotIdChanged tells callers whether a field edit affects the key
 * at all.
 */
using System;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
	internal class He7DryWeatherFlowVariationKeyProvider : IFogElementUniqueRowIdProvider<IHe7DryWeatherFlowVariationKey>
	{
		public He7DryWeatherFlowVariationKeyProvider(IFogElement element)
		{
			if (element == null) { throw new ArgumentNullException("element"); }

			Element = element;
		}

		private IFogElement Element { get; set; }

		public IHe7DryWeatherFlowVariationKey CreateRowId(IRowBuffer row)
		{
			if (row == null) { throw new ArgumentNullException("row"); }

			// A null TimePatternId makes the key constructor throw ArgumentNullException.
			string patternId = Element.GetRowValue<string>(row, "TimePatternId");
			He7DryWeatherFlowFactorType factorType = Element.GetNullableRowValue<He7DryWeatherFlowFactorType>(row, "Type").GetValueOrDefault(He7DryWeatherFlowFactorType.Undefined);

			return new He7DryWeatherFlowVariationKey(patternId, factorType);
		}

		public IHe7DryWeatherFlowVariationKey CreateRowId(IFogRow row)
		{
			if (row == null) { throw new ArgumentNullException("row"); }

			string patternId = row.GetRowValue<string>("TimePatternId");
			He7DryWeatherFlowFactorType factorType = row.GetNullableRowValue<He7DryWeatherFlowFactorType>("Type").GetValueOrDefault(He7DryWeatherFlowFactorType.Undefined);

			return new He7DryWeatherFlowVariationKey(patternId, factorType);
		}

		/// <summary>
		/// Combines the previous value of the changed column with the current value of the other
		/// column. For example, renaming a pattern from A to B on a Daily row yields the old key
		/// (A, Daily).
		/// </summary>
		public IHe7DryWeatherFlowVariationKey CreateOldRowId(IFogRow row, string internalFieldName, object previousValue)
		{
			if (row == null) { throw new ArgumentNullException("row"); }

			if (internalFieldName == "TimePatternId")
			{
				// The cast requires previousValue to be a string or null. A null value makes the
				// key constructor throw.
				var patternId = (string) previousValue;
				He7DryWeatherFlowFactorType factorType = row.GetNullableRowValue<He7DryWeatherFlowFactorType>("Type").GetValueOrDefault(He7DryWeatherFlowFactorType.Undefined);

				return new He7DryWeatherFlowVariationKey(patternId, factorType);
			}

			if (internalFieldName == "Type")
			{
				string patternId = row.GetRowValue<string>("TimePatternId");
				He7DryWeatherFlowFactorType factorType = FogValuesConverter.ToNullableEnum<He7DryWeatherFlowFactorType>(previousValue).GetValueOrDefault(He7DryWeatherFlowFactorType.Undefined);

				return new He7DryWeatherFlowVariationKey(patternId, factorType);
			}

			// Only the two key columns are valid here, so callers should first check
			// IsNotIdChanged.
			throw new ArgumentOutOfRangeException("internalFieldName");
		}

		/// <summary>
		/// Returns true for any field other than the two that make up the key.
		/// </summary>
		public bool IsNotIdChanged(string internalFieldName)
		{
			return internalFieldName != "TimePatternId" &&
			       internalFieldName != "Type";
		}

		public void ApplyId(IFogRow row, IHe7DryWeatherFlowVariationKey id)
		{
			if (row == null) { throw new ArgumentNullException("row"); }
			if (id == null) { throw new ArgumentNullException("id"); }
			
			row["TimePatternId"] = id.PatternId;
			// The factor type is stored in the Type column as a short.
			row["Type"] = (short)id.FactoryType;
		}
	}
}
