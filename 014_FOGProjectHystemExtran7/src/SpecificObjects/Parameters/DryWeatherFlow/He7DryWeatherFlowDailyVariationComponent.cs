/*
 * Builds the seven-step day-of-week factor table for dry weather flow, ordered from the current
 * culture's first day of the week. The table is filled either with default factors or from the
 * row's multipoint shape, where each point stores a day number as X and a factor as Y.
 * GenerateNewShape writes the table back as points sorted by day number. InitializeByShape reads
 * them back by index, which depends on that ordering. Step values are displayed as the current
 * culture's abbreviated day names.
 */
using System;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.SpecificObjects.Parameters.DryWeatherFlow
{
	internal sealed class He7DryWeatherFlowDailyVariationComponent : He7DryWeatherFlowVariationComponent
	{
		public const int STEP_COUNT = 7;

		public He7DryWeatherFlowDailyVariationComponent(IFogRow row) : base(row, He7DryWeatherFlowFactorType.Daily, STEP_COUNT) { }

		public He7DryWeatherFlowDailyVariationComponent(IHe7DryWeatherFlowVariation variation) : this(variation.Row) { }

		protected override void InitializeByDefaults()
		{
			DayOfWeek firstDayOfWeek = System.Globalization.DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek;
			// DayOfWeek values run 0 to 6 and GetValues returns them sorted, so an array index
			// equals the day number.
			Array daysOfWeek = Enum.GetValues(typeof (DayOfWeek));
			// The two loops rotate the week. With a Monday first day (1), the first loop adds 1 to
			// 6 and the second adds 0, which gives Mon through Sat, then Sun.
			for (int dayOfWeek = (int)firstDayOfWeek; dayOfWeek < daysOfWeek.Length; dayOfWeek++)
			{
				m_tableValues.Add(new He7DryWeatherFlowStepFactor((int)daysOfWeek.GetValue(dayOfWeek)));
			}

			for (var i = daysOfWeek.GetLowerBound(0); i < (int)firstDayOfWeek; i++)
			{
				m_tableValues.Add(new He7DryWeatherFlowStepFactor((int)daysOfWeek.GetValue(i)));
			}

			base.InitializeByDefaults();
		}

		protected override void InitializeByShape()
		{
			// Point i is expected to hold day number i, because GenerateNewShape writes the points
			// ordered by step.
			var points = Row.Shape as IPointCollection;
			Array daysOfWeek = Enum.GetValues(typeof(DayOfWeek));
			DayOfWeek firstDayOfWeek = System.Globalization.DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek;
			for (int dayOfWeek = (int)firstDayOfWeek; dayOfWeek < daysOfWeek.Length; dayOfWeek++)
			{
				m_tableValues.Add(CreateStepFactor(points, dayOfWeek));
			}

			for (var i = daysOfWeek.GetLowerBound(0); i < (int)firstDayOfWeek; i++)
			{
				m_tableValues.Add(CreateStepFactor(points, i));
			}

			Validate();
		}

		private static He7DryWeatherFlowStepFactor CreateStepFactor(IPointCollection pointCollection, int pointIndex)
		{
			// When the shape has fewer points than the index, the step falls back to a default
			// factor for that day number instead of failing.
			if ((pointIndex > -1) && (pointCollection.PointCount > pointIndex))
			{
				// X is rounded to a whole day number and Y to two decimals, so a point (2.0,
				// 1.234) becomes step 2 with factor 1.23.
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
			IMultipoint multipoint = GeometryUtils.CreateMultipoint(
				m_tableValues.OrderBy(stepFactor => stepFactor.Step)
                             .Select(stepFactor => GeometryUtils.CreatePoint(stepFactor.Step, stepFactor.Factor, spatialReference)));

			Row.Shape = multipoint;
		}

		protected override object GetFormattedStepValue(double step)
		{
			// Converts the numeric step back to a DayOfWeek, passing the invariant culture's first
			// day of the week as the second argument.
			var dayOfWeek = FogValuesConverter.ToEnum<DayOfWeek>((int)step, System.Globalization.DateTimeFormatInfo.InvariantInfo.FirstDayOfWeek);
			return System.Globalization.DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(dayOfWeek);
		}
	}
}
