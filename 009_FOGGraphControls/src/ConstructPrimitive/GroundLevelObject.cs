namespace FOG.GraphControls.ConstructPrimitive
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;

	using FOG.GraphControls.CoordinatePrimitive;
	using FOG.Interfaces;

	/// <summary>
	/// Representy the ground level object (profile).
	/// </summary>
	internal class GroundLevelObject : ConstructObject, IGroundLevelObject
	{
		protected List<IPoint2D> m_points = new List<IPoint2D>();

		#region Implementation of IGroundLevelObject

		public IPoint2D this[int index]
		{
			get
			{
				if (index>=0 && index < Count)
				{
					return m_points[index];
				}
				else
				{
					return null;
				}
			}
			set
			{
				if (index >= 0 && index < Count)
				{
					m_points[index] = value;
				}
				else
				{
					// Setting an out-of-range index appends through Add, so the ordering checks
					// still apply.
					Add(value);
				}
			}
		}

		public int Count
		{
			get
			{
				return m_points.Count;
			}
		}

		public void Add(IPoint2D point2D)
		{
			if (m_points.Count>0)
			{
				IPoint2D last = m_points[m_points.Count-1];
				// Points must come in non-decreasing X order so the profile can be drawn as one
				// line from left to right.
				if (last.X > point2D.X)
				{
					throw new ArgumentException(
						string.Format("Current point has X:{0} that preceeds last point in ground level {1}",point2D.X,last.X),
						"point2D");
				}
				// A repeated point at the same X is ignored, but a second height at the same X is
				// rejected.
				if (Math.Abs(last.X - point2D.X) < Double.Epsilon)
				{
					if (Math.Abs(last.Y - point2D.Y) < Double.Epsilon)
					{
						return;
					}
					else
					{
						throw new ArgumentException(
							string.Format("Current point has the same X:{0} as previous point but different height: {1} instead of {2}",
							point2D.X, point2D.Y, last.Y),"point2D");
					}
				}
			}
			m_points.Add(point2D);
		}

		public void AddRange(IEnumerable<IPoint2D> points)
		{
			if (points != null)
			{
				foreach (IPoint2D point2D in points)
				{
					// Unlike Add, this skips the ordering and duplicate checks and adds null
					// entries as given.
					m_points.Add(point2D);
				}
			}
		}

		/// <summary>
		/// Gets points for viewport device converter to convert them to device points.
		/// </summary>
		/// <param name="viewPortConverter">The view port converter.</param>
		/// <returns>Array of device points.</returns>
		public IList<Point> GetViewPortPoints(IViewPortDeviceConverter viewPortConverter)
		{
			IList<Point> result = new List<Point>();
			for (int i = 0; i < Count; i++)
			{
				result.Add(new Point(viewPortConverter.ConvertToDeviceX(m_points[i].X), viewPortConverter.ConvertToDeviceY(m_points[i].Y)));
			}
			return result;
		}

		public void Clear()
		{
			m_points.Clear();
		}

		#endregion

		public override IDomain2D GetElementExtent()
		{
			IDomain2D result = null;
			if (Count > 0)
			{
				// The extent starts as the degenerate box of the first point; an empty profile
				// gives null.
				result = new Domain2D(m_points[0], m_points[0]);
				for (int i = 1; i < Count; i++)
				{
					result.UnionWith(m_points[i]);
				}
			}

			return result;
		}

		#region Implementation of IEnumerable<out IPoint2D>

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
		/// </returns>
		IEnumerator<IPoint2D> IEnumerable<IPoint2D>.GetEnumerator()
		{
			return m_points.GetEnumerator();
		}

		#endregion

		#region Implementation of IEnumerable

		/// <summary>
		/// Returns an enumerator that iterates through a collection.
		/// </summary>
		/// <returns>
		/// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
		/// </returns>
		public IEnumerator GetEnumerator()
		{
			return m_points.GetEnumerator();
		}

		#endregion
	}
}
