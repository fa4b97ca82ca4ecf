/*
 * Builds a line-segment outline from a cross section's table points and gives the horizontal width
 * at any height. Initialize must run before GetMaxHorizontalSpan, because it fills Lines, which
 * the span reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FOG.Common.Geometry;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.SpecificObjects.CrossingSections
{
    internal sealed class CrossSectionTrapezoidRepresentation
    {
        /// <summary>
        /// Segments between consecutive table points, plus a closing segment for closed sections.
        /// </summary>
        public List<GeometryLine> Lines { get; set; }
        /// <summary>
        /// Distinct point heights up to the usable top, ascending.
        /// </summary>
        public IEnumerable<double> DifferentYValues { get; set; }

        public void Initialize(IHe7CrossSection sourceCrossSection)
        {
            Lines = new List<GeometryLine>();

            var differentYValues = new HashSet<double>();
            var tableValues = sourceCrossSection.TableValues;
            // If no maximum is found, 0.0 is used as the top.
            double tableValuesMaxY = tableValues.FindMaxY() ?? 0.0;
            // For an open section the top drops to the lower of the two end points. Example:
            // points (0,3),(1,0),(3,0),(4,2) give max 3, then min(3,3,2)=2, so DifferentYValues is
            // {0,2}.
            if (!sourceCrossSection.Closed)
            {
                tableValuesMaxY = Math.Min(Math.Min(tableValuesMaxY, tableValues.GetValue(0).Y),
                                    tableValues.GetValue(tableValues.PointCount - 1).Y);
            }
            if (tableValues[0].Y <= tableValuesMaxY)
            {
                // Only the first point's height passes through ConvertToValidValue; later heights
                // are added as read.
                differentYValues.Add(sourceCrossSection.ConvertToValidValue(tableValues[0].Y));
            }

            for (int i = 1; i < tableValues.PointCount; i++)
            {
                Lines.Add(new GeometryLine(tableValues[i - 1].X, tableValues[i - 1].Y,
                                                   tableValues[i].X, tableValues[i].Y));

                double tableValuesCurrentY = tableValues[i].Y;
                if (tableValuesCurrentY <= tableValuesMaxY && !differentYValues.Contains(tableValuesCurrentY))
                {
                    differentYValues.Add(tableValuesCurrentY);
                }
            }

            if (sourceCrossSection.Closed)
            {
                // A closing segment is added only when the last and first points differ in height.
                if (tableValues[tableValues.PointCount - 1].Y != tableValues[0].Y)
                {
                    Lines.Add(new GeometryLine(tableValues[tableValues.PointCount - 1].X, tableValues[tableValues.PointCount - 1].Y,
                                                tableValues[0].X, tableValues[0].Y));
                }
            }

            DifferentYValues = differentYValues.OrderBy(y => y).ToList();
        }

        /// <summary>
        /// Takes every segment crossing height y, and returns the distance between the smallest and
        /// largest crossing x. If no segment crosses, the result is Double.MinValue minus
        /// Double.MaxValue, which is negative infinity.
        /// </summary>
        public double GetMaxHorizontalSpan(double y)
        {
            double minX = Double.MaxValue;
            double maxX = Double.MinValue;
            double lineX;
            foreach (GeometryLine line in Lines)
            {
                if (line.IsIntersectingYLine(y))
                {
                    lineX = line.GetX(y);
                    minX = Math.Min(minX, lineX);
                    maxX = Math.Max(maxX, lineX);
                }
            }
            return maxX - minX;
        }
    }
}
