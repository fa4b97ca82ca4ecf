/*
 * Builds the twelve-step monthly factor table, numbering steps 1 to 12. Steps are displayed as the
 * current culture's abbreviated month names.
 */
using System.Globalization;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
	internal sealed class He7DryWeatherFlowMonthlyVariationComponent : He7DryWeatherFlowVariationComponent
	{
		public const int STEP_COUNT = 12;

		public He7DryWeatherFlowMonthlyVariationComponent(IFogRow row) : base(row, He7DryWeatherFlowFactorType.Monthly, STEP_COUNT) { }

		public He7DryWeatherFlowMonthlyVariationComponent(IHe7DryWeatherFlowVariation variation) : this(variation.Row) { }

		protected override void InitializeByDefaults()
		{
			// Steps start at 1, not 0, because GetAbbreviatedMonthName takes one-based month
			// numbers.
			for (double i = 1; i <= STEP_COUNT; i++)
			{
				m_tableValues.Add(new He7DryWeatherFlowStepFactor(i));
			}

			base.InitializeByDefaults();
		}

		protected override object GetFormattedStepValue(double step)
		{
			return DateTimeFormatInfo.CurrentInfo.GetAbbreviatedMonthName((int) step);
		}
	}
}
