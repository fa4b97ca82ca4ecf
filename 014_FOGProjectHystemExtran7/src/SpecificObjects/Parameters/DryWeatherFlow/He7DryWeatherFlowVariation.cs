/*
 * Exposes a dry weather flow variation row through three fields. TimePatternId serves as its name,
 * Enabled is a flag, and Type is the factor type. The factor type is set only at construction.
 */
using System;
using System.Linq.Expressions;
using FOG.Interfaces;
using FOG.Project.Objects.Row;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
	internal class He7DryWeatherFlowVariation : FogObservableRowProvider, IHe7DryWeatherFlowVariation
	{
		/// <summary>
		/// Writes the given factor type into the row's Type column through the private setter.
		/// </summary>
		public He7DryWeatherFlowVariation(IFogRow row, He7DryWeatherFlowFactorType factorType) : this(row)
		{
			FactorType = factorType;
		}

		public He7DryWeatherFlowVariation(IFogRow row) : base(row) { }

		public string Name
		{
			get { return Row.GetRowValue<string>("TimePatternId"); }
			set { SetRowValue("TimePatternId", value, () => Name); }
		}

		public bool Enabled
		{
			// A missing Enabled value reads as false.
			get { return Row.GetRowValueOrDefault<bool>("Enabled"); }
			set { SetRowValue("Enabled", value, () => Enabled); }
		}

		public He7DryWeatherFlowFactorType FactorType
		{
			// A null Type column yields the enum's default value.
			get { return Row.GetNullableRowValue<He7DryWeatherFlowFactorType>("Type").GetValueOrDefault(); }
			private set { SetRowValue("Type", value, () => FactorType); }
		}
	}
}
