/*
 * Provides the shared 24-step hourly table for the hourly variation components. Defaults are one
 * factor per hour, 0 to 23, and each step is displayed as a time of day.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
	internal abstract class He7DryWeatherFlowHourlyVariationComponentBase : He7DryWeatherFlowVariationComponent
	{
		public const int STEP_COUNT = 24;

		protected He7DryWeatherFlowHourlyVariationComponentBase(IFogRow row, He7DryWeatherFlowFactorType factorType) : base(row, factorType, STEP_COUNT) { }

		protected override void InitializeByDefaults()
		{
			for (int step = 0; step < STEP_COUNT; step++)
			{
				m_tableValues.Add(new He7DryWeatherFlowStepFactor(step));
			}

			base.InitializeByDefaults();
		}

		protected override object GetFormattedStepValue(double step)
		{
			// A step of 13 is shown as the TimeSpan 13:00:00.
			return TimeSpan.FromHours(step);
		}
	}
}
