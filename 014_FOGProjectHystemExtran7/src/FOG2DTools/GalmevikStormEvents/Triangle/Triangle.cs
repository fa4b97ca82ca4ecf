/*
 * Point-in-triangle test based on the orientation signs of the corners.
 */
using System;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.FOG2DTools.GalmevikStormEvents.Triangle
{
	public class Triangle
	{
		public Triangle(IPoint2D A, IPoint2D B, IPoint2D C)
		{
			_A = A;
			_B = B;
			_C = C;
			// Orientation is computed once; a colinear, degenerate triangle contains no point.
			_orientation = GetTriangleOrientation(_A, _B, _C);
		}

		public bool Contains(IPoint2D P)
		{
			if (_orientation == EOrientation.Colinear)
				return false;

			EOrientation AB = GetTriangleOrientation(P, _A, _B);
			EOrientation BC = GetTriangleOrientation(P, _B, _C);
			EOrientation CA = GetTriangleOrientation(P, _C, _A);
			// P counts as inside only when it lies on the same side of all three edges as the
			// triangle's own winding, so points on an edge, which come out colinear, are excluded.
			return (AB == _orientation && BC == _orientation && CA == _orientation);
		}

		private EOrientation GetTriangleOrientation(IPoint2D p, IPoint2D q, IPoint2D r)
		{
			EOrientation result;
			double val = (q.Y - p.Y)*(r.X - q.X) - (q.X - p.X)*(r.Y - q.Y);
			// The sign of the cross product decides the result; e.g. (0,0), (0,1), (1,0) gives 1,
			// which is Clockwise.
			if (Math.Abs(val) <= 1e-12) // epsilon tolerance
				result = EOrientation.Colinear;
			else if (val > 0)
				result = EOrientation.Clockwise;
			else
				result = EOrientation.Counterclockwise;
			return result;
		}

		public EOrientation Orientation
		{
			get { return _orientation; }
		}

		private readonly IPoint2D _A;
		private readonly IPoint2D _B;
		private readonly IPoint2D _C;
		private readonly EOrientation _orientation;
	}
}
