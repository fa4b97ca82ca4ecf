using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Geometry;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
#if VERSION7
	#region Hourly variations

	internal abstract class He7DryWeatherFlowHourlyVariationBase : He7DryWeatherFlowVariation
	{
		public const int STEP_COUNT = 24;

		protected He7DryWeatherFlowHourlyVariationBase(IFogRow row, He7DryWeatherFlowFactorType factorType)
			: base(row, factorType, STEP_COUNT)
		{ }

		#region overriden methods

		protected override void InitializeByDefaults()
		{
			for (int stepIndex = 0; stepIndex < STEP_COUNT; stepIndex++)
			{
				m_tableValues.Add(new He7DryWeatherFlowStepFactor(stepIndex));
			}

			base.InitializeByDefaults();
		}

		protected override object GetFormattedStepValue(double step)
		{
			return TimeSpan.FromHours(step);
		}

		#endregion
	}

	internal sealed class He7DryWeatherFlowHourlyVariation : He7DryWeatherFlowHourlyVariationBase
	{
		public He7DryWeatherFlowHourlyVariation(IFogRow row)
			: base(row, He7DryWeatherFlowFactorType.Hourly)
		{ }
	}

	internal sealed class He7DryWeatherFlowHourlyWeekendVariation : He7DryWeatherFlowHourlyVariationBase
	{
		public He7DryWeatherFlowHourlyWeekendVariation(IFogRow row)
			: base(row, He7DryWeatherFlowFactorType.HourlyWeekend)
		{ }
	}

	#endregion

	#region Daily variations

	internal sealed class He7DryWeatherFlowDailyVariation : He7DryWeatherFlowVariation
	{
		public const int STEP_COUNT = 7;

		public He7DryWeatherFlowDailyVariation(IFogRow row)
			: base(row, He7DryWeatherFlowFactorType.Daily, STEP_COUNT)
		{ }

		#region overriden methods
		
		protected override void InitializeByDefaults()
		{
			DayOfWeek firstDay = DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek;

			Array daysOfWeek = Enum.GetValues(typeof(DayOfWeek));
			
			for (int dayIndex = (int)firstDay; dayIndex < daysOfWeek.Length; dayIndex++)
			{
				m_tableValues.Add(new He7DryWeatherFlowStepFactor((int)daysOfWeek.GetValue(dayIndex)));
			}

			for (int dayIndex = daysOfWeek.GetLowerBound(0); dayIndex < (int)firstDay; dayIndex++)
			{
				m_tableValues.Add(new He7DryWeatherFlowStepFactor((int)daysOfWeek.GetValue(dayIndex)));
			}

			base.InitializeByDefaults();
		}

		protected override void InitializeByShape()
		{
			IPointCollection pointCollection = Row.Shape as IPointCollection;

			Array daysOfWeek = Enum.GetValues(typeof(DayOfWeek));
			
			DayOfWeek firstDay = DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek;

			for (int dayIndex = (int)firstDay; dayIndex < daysOfWeek.Length; dayIndex++)
			{
				m_tableValues.Add(CreateStepFactor(pointCollection, dayIndex));
			}

			for (int dayIndex = daysOfWeek.GetLowerBound(0); dayIndex < (int)firstDay; dayIndex++)
			{
				m_tableValues.Add(CreateStepFactor(pointCollection, dayIndex));
			}

			Validate();
		}

		private static He7DryWeatherFlowStepFactor CreateStepFactor(IPointCollection pointCollection, int pointIndex)
		{
			if (pointIndex > -1 && pointCollection.PointCount > pointIndex)
			{
				return new He7DryWeatherFlowStepFactor(Math.Round(pointCollection.Point[pointIndex].X))
				{
					Factor = Math.Round(pointCollection.Point[pointIndex].Y, 2)
				};
			}

			return new He7DryWeatherFlowStepFactor(pointIndex);
		}

		protected override void GenerateNewShape()
		{
			ISpatialReference spatialReference = Row.Element.ESRISpatialReference;

			IEnumerable<IPoint> points =
				from stepFactor in m_tableValues
				orderby stepFactor.Step
				select GeometryUtils.CreatePoint(stepFactor.Step, stepFactor.Factor, spatialReference);

			IMultipoint newShape = GeometryUtils.CreateMultipoint(points);

			Row.Shape = newShape;
		}

		protected override object GetFormattedStepValue(double step)
		{
			var dayOfWeek = FogValuesConverter.ToEnum<DayOfWeek>((int)step, DateTimeFormatInfo.InvariantInfo.FirstDayOfWeek);
			return DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(dayOfWeek);
		}

		#endregion
	}

	#endregion

	#region Monthly variations

	internal sealed class He7DryWeatherFlowMonthlyVariation : He7DryWeatherFlowVariation
	{
		public const int STEP_COUNT = 12;

		public He7DryWeatherFlowMonthlyVariation(IFogRow row)
			: base(row, He7DryWeatherFlowFactorType.Monthly, STEP_COUNT)
		{ }
		#region overriden methods
		
		protected override void InitializeByDefaults()
		{
			for (double i = 1; i <= STEP_COUNT; i++)
			{
				m_tableValues.Add(new He7DryWeatherFlowStepFactor(i));
			}

			base.InitializeByDefaults();
		}

		protected override object GetFormattedStepValue(double step)
		{
			return DateTimeFormatInfo.CurrentInfo.GetAbbreviatedMonthName((int)step);
		}

		#endregion
	}

	#endregion
#endif
}
