/*
 * A mutable two-coordinate point that implements IPoint2D and compares by value. The == and !=
 * operators go through Equals, which accepts any IPoint2D and compares the coordinates one by one.
 */
using FOG.Interfaces;

namespace FOG.Common
{
	public class Point2D : IPoint2D
	{
		public double X { get; set; }

		public double Y { get; set; }

		public Point2D()
			: this(0, 0)
		{
		}

		public Point2D(double x, double y)
		{
			X = x;
			Y = y;
		}

		public Point2D(IPoint2D point2D)
			: this(point2D.X, point2D.Y)
		{
		}

		public static IPoint2D operator +(Point2D point1, Point2D point2)
		{
			return new Point2D(point1.X + point2.X, point1.Y + point2.Y);
		}

		public static bool operator ==(Point2D point1, Point2D point2)
		{
			// This calls the static object.Equals. Two nulls are equal and a single null is not;
			// otherwise the instance Equals below decides.
			return Equals(point1, point2);
		}

		public static bool operator !=(Point2D point1, Point2D point2)
		{
			return !(point1 == point2);
		}

		public override bool Equals(object obj)
		{
			IPoint2D point2 = obj as IPoint2D;
			if (point2 == null)
			{
				return false;
			}

			// double.Epsilon is the smallest positive double, so each difference must be exactly
			// zero. For example, 0.1 + 0.2 and 0.3 compare unequal. A NaN coordinate never
			// matches, not even itself.
			return System.Math.Abs(X - point2.X) < double.Epsilon && System.Math.Abs(Y - point2.Y) < double.Epsilon;
		}

		public override int GetHashCode()
		{
			// X's hash is multiplied by 397 before the XOR with Y's hash, so swapping X and Y
			// usually changes the result.
			return X.GetHashCode() * 397 ^ Y.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format("X={0}, Y={1}", X, Y);
		}
	}
}
