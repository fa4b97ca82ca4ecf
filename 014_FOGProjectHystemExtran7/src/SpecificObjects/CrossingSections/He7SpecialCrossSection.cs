using FOG.Interfaces;
using ESRI.ArcGIS.Geodatabase;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using ESriGeodatabase = ESRI.ArcGIS.Geodatabase;
using FOG.Common;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
	/// <summary>
	/// Represents special cross sections.<br/>
	/// A special cross section is a closed cross section with additional width information.
	/// </summary>
	internal class He7SpecialCrossSection : He7CrossSection, IHe7SpecialCrossSection
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="He7SpecialCrossSection"/> class.
		/// </summary>
		/// <param name="row">A related Row</param>
		public He7SpecialCrossSection(IFogRow row) : base(row)
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="He7SpecialCrossSection"/> class.
		/// </summary>
		/// <param name="esriRow">A related ESRI Row</param>
		/// <param name="element">Element that own this section</param>
		public He7SpecialCrossSection(ESriGeodatabase.IRowBuffer esriRow, IFogElement element) : base(esriRow, element)
		{

		}

		/// <summary>
		/// Gets or sets a value indicating whether this print profile is closed or not. only closed print profiles can be used for standardizing, calculating areas and baseband profiles.
		/// </summary>
		public override bool Closed
		{
			get
			{
				// Unlike an open channel, a missing Closed value defaults to true here.
				return Row.GetNullableRowValue<bool>("Closed").GetValueOrDefault(true);
			}

			set
			{
				SetRowValue("Closed", value, () => Closed);
			}
		}
		/// <summary>
		/// Gets or sets the value for the width
		/// </summary>
		public double? Width
		{
			get { return Row.GetNullableRowValue<double>("Width"); }
			set { SetRowValue("Width", value, () => Width); }
		}

		/// <inheritdoc/>
		public override void Standardize()
		{
			double height = Height.GetValueOrDefault();

			// A zero or missing height cannot serve as a divisor, so the table is left unchanged
			// and the section is not marked as standardised.
			if (height == 0)
			{
				return;
			}

			((ISupportInitialize)TableValues).BeginInit();

			try
			{
				// Both axes are divided by the same height so the shape keeps its proportions and
				// ends up with unit height; e.g. height 2 turns (1, 2) into (0.5, 1).
				foreach (IFogCrossSectionTablePoint point in TableValues)
				{
					point.X = point.X / height;
					point.Y = point.Y / height;
				}
			}
			finally
			{
				((ISupportInitialize)TableValues).EndInit();
			}

			IsStandardazied = true;
		}

		/// <inheritdoc/>
		protected override void UpdateTableAssociatedParameters()
		{
			UpdateTotalHeight();
			UpdateTotalWidth();
		}

		/// <inheritdoc/>
		public override double? GetTotalHeight()
		{
			// The height is measured from zero, not from the lowest point, so it assumes the
			// profile starts at y = 0; an empty table returns double.MinValue, not null.
			double maxY = double.MinValue;

			foreach (IFogCrossSectionTablePoint point in TableValues)
			{
				maxY = System.Math.Max(maxY, point.Y);
			}

			return maxY;
		}

		/// <inheritdoc/>
		public override double? GetTotalWidth()
		{
			// The width is the largest x, not the spread of x, so it assumes x runs from 0
			// outward, as for a half-profile; an empty table gives double.MinValue.
			double maxX = double.MinValue;

			foreach (IFogCrossSectionTablePoint point in TableValues)
			{
				maxX = System.Math.Max(maxX, point.X);
			}

			return maxX;
		}

		/// <summary>
		/// Updates the Height parameter
		/// </summary>
		private void UpdateTotalHeight()
		{
			Height = GetTotalHeight();
		}

		/// <summary>
		/// Updates the Width parameter
		/// </summary>
		private void UpdateTotalWidth()
		{
			Width = GetTotalWidth();
		}

		/// <inheritdoc/>
		public override double CalculateArea()
		{
			// At least two points are needed for one trapezoid strip.
			if (TableValues.PointCount < 2)
			{
				return 0;
			}

			double result = 0;
			IFogCrossSectionTablePoint lastPoint = null;

			foreach (IFogCrossSectionTablePoint point in TableValues)
			{
				if (lastPoint == null)
				{
					lastPoint = point;
				}
				else
				{
					// calculate area for this trapezoid
					// using trapezoid rule:
					// area = c*h = (sum(a1 + a2))/2 * h
					double area = (lastPoint.X + point.X) / 2 * System.Math.Abs(lastPoint.Y - point.Y);

					// add this to the total
					result += area;

					// set last point
					lastPoint = point;
				}
			}

			// and return it
			return result;
		}

		/// <inheritdoc/>
		public override void ScaleToFitVisualSize(double width, double height)
		{
			// Same guard as for open channels: a missing or zero size keeps a factor of 1.
			VisualizingFactorX = Width == null || Width == 0 || width == 0
				? 1
				: width / Width.Value;

			VisualizingFactorY = Height == null || Height == 0 || height == 0
				? 1
				: height / Height.Value;
		}
	}
}
