/*
 * Defines the hourly weekend variant, which uses the shared 24-hour table and tags it with the
 * HourlyWeekend factor type.
 */
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
	internal sealed class He7DryWeatherFlowHourlyWeekendVariationComponent : He7DryWeatherFlowHourlyVariationComponentBase
	{
		public He7DryWeatherFlowHourlyWeekendVariationComponent(IFogRow row) : base(row, He7DryWeatherFlowFactorType.HourlyWeekend) { }

		public He7DryWeatherFlowHourlyWeekendVariationComponent(IHe7DryWeatherFlowVariation variation) : this(variation.Row) { }
	}
}
