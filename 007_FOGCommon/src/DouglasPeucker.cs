using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geometry;

namespace FOG.Common
{
    public static class DouglasPeucker
	{
		#region Public Methods
        ///<summary>The Douglas-Peucker algorithm for reducing the number of points in a curve</summary>
		///<param name="points">The points to analyse</param>
		///<param name="tolerance">The tolerance to use for thresholding</param>
        ///<param name="pointsToConserve">May be null. The points to conserve during simplication</param>
		public static void DouglasPeuckerReduction(IPointCollection points, double tolerance, HashSet<Point2D> pointsToConserve = null)
		{
		    // Rings need at least three points and other collections two, otherwise there is
		    // nothing between the end points to simplify. The type test reads null as "not a
		    // ring", so the null check still comes first.
		    int minimalPointCount = (points is IRing) ? 3 : 2;
		    if ((points == null) || (points.PointCount < minimalPointCount))
		    {
		        return;
		    }
		    
		    int farestLeftPointIndex = 0;
		    int farestRightPointIndex = points.PointCount - 1;

            // The first and last indices are always kept, so open lines keep their end points.
            var pointIndexsToKeep = new HashSet<int> { farestLeftPointIndex, farestRightPointIndex };

		    // Conserved points are matched by exact X and Y through Point2D equality, so a vertex
		    // that differs by any rounding amount is not kept.
		    if (pointsToConserve != null && pointsToConserve.Any())
		    {
		        for (int i = 0; i < points.PointCount; i++)
		        {
		            IPoint pointRef = points.get_Point(i);
		            var p = new Point2D(pointRef.X, pointRef.Y);
		            if (pointsToConserve.Contains(p))
		            {
                        pointIndexsToKeep.Add(i);
		            }
		        }
		    }
			
            // remove points that are too close
            // To prevent a crash when testing the points, we need to remove the points that are too close before.
		    while (points.get_Point (farestLeftPointIndex).Equals(points.get_Point (farestRightPointIndex)))
		    {
		        farestRightPointIndex--;
		    }
		    
            // Distances are compared squared to avoid square roots, so the tolerance is squared
            // once here, for example 0.5 becomes 0.25.
            double squareTolerance = tolerance * tolerance;
		    DouglasPeuckerReduction(points, farestLeftPointIndex, farestRightPointIndex, squareTolerance, ref pointIndexsToKeep);
		    // Indices are removed from the back so the indices still to check keep their
		    // positions. The last and first points are never removed.
		    for (int i = points.PointCount - 2; i > 0; i--)
		    {
                if (!pointIndexsToKeep.Contains(i))
                {
                    points.RemovePoints(i, 1);
                }
		    }
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Recursively marks the farthest point between firstPoint and lastPoint when it lies
		/// beyond the tolerance, then splits the range there.
		/// </summary>
		private static void DouglasPeuckerReduction(IPointCollection points, int firstPoint, int lastPoint, double squareTolerance, ref HashSet<int> pointIndexsToKeep)
		{
            double maxDistance = 0;
		    int indexFarthest = 0;
		    
            for (int index = firstPoint + 1; index < lastPoint; index++)
            {
                var line1 = points.get_Point(firstPoint);
                var line2 = points.get_Point(lastPoint);
                var point = points.get_Point(index);
                
                // When the two end points are nearly the same place (squared distance below a
                // tenth of the squared tolerance), distance to the first point is used, because
                // the perpendicular formula would divide by almost zero.
                double distance = GetSquareDistance(line1, line2) < (squareTolerance / 10) ? 
                    GetSquareDistance(line1, point) : PerpendicularSquareDistance(line1, line2, point);
                        
                if (distance > maxDistance)
                {
                    maxDistance = distance;
                    indexFarthest = index;
                }
            }
            
            // An indexFarthest of 0 means no inner point was found, since inner indices start at
            // firstPoint plus one.
            if (maxDistance > squareTolerance && indexFarthest != 0)
		    {
                //Add the largest point that exceeds the tolerance
                pointIndexsToKeep.Add(indexFarthest);
		        
                DouglasPeuckerReduction(points, firstPoint, indexFarthest, squareTolerance, ref pointIndexsToKeep);
		        DouglasPeuckerReduction(points, indexFarthest, lastPoint, squareTolerance, ref pointIndexsToKeep);
		    }
		}

        ///<summary>The squared distance of a point from a line made from point1 and point2.</summary>
        ///<param name="point1">Point2D on the line</param>
        ///<param name="point2">Point2D at the end of the line</param>
        ///<param name="point">The point to find the distance from</param>
        ///<returns>The squared distance from point to line made from point1 and point2</returns>
        private static double PerpendicularSquareDistance(IPoint point1, IPoint point2, IPoint point)
		{
		    //Area = |(1/2)(x1y2 + x2y3 + x3y1 - x2y1 - x3y2 - x1y3)|   *Area of triangle
		    //Base = v((x1-x2)²+(y1-y2)²)                               *Base of Triangle*
		    //Area = .5*Base*H                                          *Solve for height
		    //Height = Area/.5/Base
		    double area = System.Math.Abs(.5 * (point1.X*point2.Y + point2.X*point.Y + point.X*point1.Y - point2.X*point1.Y - point.X*point2.Y - point1.X*point.Y));
		    double bottom = System.Math.Pow(point1.X - point2.X, 2) + System.Math.Pow(point1.Y - point2.Y, 2);
		    // Area squared over base squared gives (h/2) squared, so multiplying by 4 gives the
		    // squared height. For example, area 2 over a base of length 2 gives height 2 and a
		    // result of 4.
		    return (area * area / bottom) * 4;
        }

        private static double GetSquareDistance(IPoint point1, IPoint point2)
        {
            double pt1Pt2X = point1.X - point2.X;
            double pt1Pt2Y = point1.Y - point2.Y;

            return (pt1Pt2X * pt1Pt2X + pt1Pt2Y * pt1Pt2Y);
        }
	    #endregion
	}
}
