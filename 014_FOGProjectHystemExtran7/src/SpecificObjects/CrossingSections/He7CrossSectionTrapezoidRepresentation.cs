using FOG.Common.Geometry;
using FOG.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
	/// <summary>
	/// Internal class for creating a substitute cross section similar to the
	/// one in HYSTEM EXTRAN 6.8.0
	/// </summary>
	internal sealed class He7CrossSectionTrapezoidRepresentation
	{
		/// <summary>
		/// Gets or sets the lines in this trapezoid representation
		/// </summary>
		public List<GeometryLine> Lines { get; set; }

		/// <summary>
		/// Gets or sets the different y values that exist in these lines
		/// </summary>
		public IEnumerable<double> DifferentYValues { get; set; }

		/// <summary>
		/// Initializes values
		/// </summary>
		/// <param name="sourceCrossSection">The source cross section</param>
		public void Initialize(IHe7CrossSection sourceCrossSection)
		{
			// Lines joins consecutive table points in order, so the point order of the table
			// defines the outline; a single point gives no lines and every span is zero.
			Lines = new List<GeometryLine>();
			HashSet<double> differentYValues = new HashSet<double>();

			// this method will only initialize lines above the max y within this cross section
			// to get a more natural presentation (compared with HE-EXTRAN 6.8.0.)
			// However, if this is a not closed cross section, the min y value will be used as well
			// to create horizontal lines left and right of the cross section
			// because this will represent to cross section better

			IHe7CrossSectionValues values = sourceCrossSection.TableValues;

			double cutOffY = values.FindMaxY().GetValueOrDefault();

			if (!sourceCrossSection.Closed)
			{
				// For an open section the cut-off drops to the lower of the two end points, so
				// only levels both banks reach are taken as trapezoid levels; e.g. ends at 3 and 5
				// with max 5 give a cut-off of 3.
				cutOffY = System.Math.Min(System.Math.Min(cutOffY, values.GetValue(0).Y), values.GetValue(values.PointCount - 1).Y);
			}

			if (values[0].Y <= cutOffY)
			{
				// Only the first point goes through ConvertToValidValue; the other y values are
				// added raw, so a converted value and a raw one may both appear as separate
				// levels.
				differentYValues.Add(sourceCrossSection.ConvertToValidValue(values[0].Y));
			}

			for (int i = 1; i < values.PointCount; i++)
			{
				Lines.Add(new GeometryLine(values[i - 1].X, values[i - 1].Y, values[i].X, values[i].Y));

				double y = values[i].Y;

				if (y <= cutOffY && !differentYValues.Contains(y))
				{
					differentYValues.Add(y);
				}
			}

			// A closed section gets a closing edge back to the first point, but only when the end
			// heights differ; with equal heights the closing edge would be horizontal and add no
			// crossing at any level.
			if (sourceCrossSection.Closed && values[values.PointCount - 1].Y != values[0].Y)
			{
				Lines.Add(new GeometryLine(values[values.PointCount - 1].X, values[values.PointCount - 1].Y, values[0].X, values[0].Y));
			}

			// Sorted ascending so the caller can step through adjacent levels as trapezoid bottoms
			// and tops.
			DifferentYValues = differentYValues.OrderBy(y => y).ToList();
		}

		/// <summary>
		/// Gets the maximum horizontal span for the specified y value
		/// </summary>
		/// <param name="y">The vertical value</param>
		/// <returns>Double value that is the span</returns>
		public double GetMaxHorizontalSpan(double y)
		{
			double minX = double.MaxValue;
			double maxX = double.MinValue;

			// Every line crossing the level counts, so the span runs from the leftmost to the
			// rightmost crossing, including any gaps between them.
			foreach (GeometryLine someLine in Lines)
			{
				if (someLine.IsIntersectingYLine(y))
				{
					double currentX = someLine.GetX(y);

					minX = System.Math.Min(minX, currentX);
					maxX = System.Math.Max(maxX, currentX);
				}
			}

			// With no crossing, minX stays at MaxValue and maxX at MinValue, so the result is a
			// large negative number rather than zero.
			return maxX - minX;
		}
	}
}
