using FOG.Common;
using FOG.Interfaces;
using System.Linq;
using ESriGeodatabase = ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
	/// <summary>
	/// Represents open channels.<br/>
	/// A open channel is an opened cross section.
	/// </summary>
	internal class He7OpenChannel : He7CrossSection, IHe7OpenChannel
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="He7OpenChannel"/> class.
		/// </summary>
		/// <param name="row">A related Row</param>
		public He7OpenChannel(IFogRow row)
			: base(row)
		{
			// Both constructors set the same defaults, so an open channel starts as open and not
			// standardised whichever way it is built.
			Closed = false;
			IsStandardazied = false;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="He7OpenChannel"/> class.
		/// </summary>
		/// <param name="esriRow">A related ESRI Row</param>
		/// <param name="element">Element that own this section</param>
		public He7OpenChannel(ESriGeodatabase.IRowBuffer esriRow, IFogElement element) : base(esriRow, element)
		{
			Closed = false;
			IsStandardazied = false;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this print profile is closed or not. only closed print profiles can be used for standardizing, calculating areas and baseband profiles.
		/// </summary>
		public override bool Closed
		{
			get
			{
				return Row.GetNullableRowValue<bool>("Closed").GetValueOrDefault();
			}

			set
			{
				SetRowValue("Closed", value, () => Closed);
			}
		}

		/// <summary>
		/// Gets or sets the value for the left bank
		/// </summary>
		public double? LeftBank
		{
			get { return Row.GetNullableRowValue<double>("LeftBank"); }
			set { SetRowValue("LeftBank", value, () => LeftBank); }
		}

		/// <summary>
		/// Gets or sets the value for the right bank
		/// </summary>
		public double? RightBank
		{
			get { return Row.GetNullableRowValue<double>("RightBank"); }
			set { SetRowValue("RightBank", value, () => RightBank); }
		}

		/// <summary>
		/// Gets or sets the value for the roughnesstype
		/// </summary>
		public bool? RoughnessType
		{
			get { return Row.GetNullableRowValue<bool>("RoughnessType"); }
			set { SetRowValue("RoughnessType", value, () => RoughnessType); }
		}

		/// <summary>
		/// Gets or sets the value for the nLeftDisplay
		/// </summary>
		public double? NLeftDisplay
		{
			get { return Row.GetNullableRowValue<double>("NLeftDisplay"); }
			set
			{
				if (NLeftDisplay != value)
				{
					// The stored value changes before the derived N value; the inequality check
					// keeps an unchanged assignment from rewriting either field.
					SetRowValue("NLeftDisplay", value, () => NLeftDisplay);

					// update NLeft
					NLeft = (value == null) || (value == 0) ? (double?)null : 1.0 / value.Value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the value for the nRightDisplay
		/// </summary>
		public double? NRightDisplay
		{
			get { return Row.GetNullableRowValue<double>("NRightDisplay"); }
			set
			{
				if (NRightDisplay != value)
				{
					SetRowValue("NRightDisplay", value, () => NRightDisplay);

					// update NRight
					NRight = (value == null) || (value == 0) ? (double?)null : 1.0 / value.Value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the value for the nChannelDisplay
		/// </summary>
		public double? NChannelDisplay
		{
			get { return Row.GetNullableRowValue<double>("NChannelDisplay"); }
			set
			{
				if (NChannelDisplay != value)
				{
					SetRowValue("NChannelDisplay", value, () => NChannelDisplay);

					// update NChannel
					NChannel = (value == null) || (value == 0) ? (double?)null : 1.0 / value.Value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the value for the NLeft
		/// </summary>
		public double? NLeft
		{
			get { return Row.GetNullableRowValue<double>("NLeft"); }
			set { SetRowValue("NLeft", value, () => NLeft); }
		}

		/// <summary>
		/// Gets or sets the value for the NRight
		/// </summary>
		public double? NRight
		{
			get { return Row.GetNullableRowValue<double>("NRight"); }
			set { SetRowValue("NRight", value, () => NRight); }
		}

		/// <summary>
		/// Gets or sets the value for the NChannel
		/// </summary>
		public double? NChannel
		{
			get { return Row.GetNullableRowValue<double>("NChannel"); }
			set { SetRowValue("NChannel", value, () => NChannel); }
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
		protected override void UpdateTableAssociatedParameters()
		{
			// Height and Width are cached row values; they are refreshed here from the table so
			// scaling uses the current extents.
			UpdateTotalHeight();
			UpdateTotalWidth();
		}

		/// <inheritdoc/>
		public override double? GetTotalHeight()
		{
			double maxY = double.MinValue;
			double minY = double.MaxValue;

			foreach (IFogCrossSectionTablePoint point in TableValues)
			{
				maxY = System.Math.Max(maxY, point.Y);
				minY = System.Math.Min(minY, point.Y);
			}

			// An empty table leaves maxY below minY, so null signals "no points" rather than a
			// huge height.
			return maxY < minY ? (double?)null : maxY - minY;
		}

		/// <inheritdoc/>
		public override double? GetTotalWidth()
		{
			double maxX = double.MinValue;
			double minX = double.MaxValue;

			foreach (IFogCrossSectionTablePoint point in TableValues)
			{
				maxX = System.Math.Max(maxX, point.X);
				minX = System.Math.Min(minX, point.X);
			}

			// Same empty-table rule as the height: null rather than a negative width.
			return maxX < minX ? (double?)null : maxX - minX;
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
			// Fewer than three points cannot enclose a region, so the area is taken as zero.
			if (TableValues.PointCount < 3)
			{
				return 0;
			}

			double result = 0;

			He7CrossSectionTrapezoidRepresentation trapezoidRepresentation = new He7CrossSectionTrapezoidRepresentation();
			trapezoidRepresentation.Initialize(this);

			double lastY = double.NaN;
			double lastSpan = double.NaN;

			// operate now with trapeziods between different y values
			foreach (double y in trapezoidRepresentation.DifferentYValues)
			{
				// Each level's span is the outer width there; the area is built from trapezoids
				// between consecutive levels, e.g. spans 2 and 4 a height of 1 apart give
				// (2+4)/2*1 = 3.
				double currentSpan = trapezoidRepresentation.GetMaxHorizontalSpan(y);

				if (double.IsNaN(lastY))
				{
					// assign the first of all to last y and span
					lastY = y;
					lastSpan = currentSpan;
				}
				else
				{
					// now perform this trapezoid and add it to the final sum
					double currentArea = (lastSpan + currentSpan) / 2 * System.Math.Abs(lastY - y);

					result += currentArea;

					lastY = y;
					lastSpan = currentSpan;
				}
			}

			return result;
		}

		/// <inheritdoc/>
		public override void ScaleToFitVisualSize(double width, double height)
		{
			// A missing or zero stored size, or a zero target size, leaves the factor at 1 so
			// nothing is divided by zero; otherwise, e.g. target 100 over width 4 gives 25.
			VisualizingFactorX = Width == null || Width == 0 || width == 0
				? 1
				: width / Width.Value;

			VisualizingFactorY = Height == null || Height == 0 || height == 0
				? 1
				: height / Height.Value;
		}
	}
}
