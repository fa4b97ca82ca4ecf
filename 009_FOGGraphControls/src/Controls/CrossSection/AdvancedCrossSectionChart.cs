namespace FOG.GraphControls.Controls.CrossSection
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;

	using FOG.Common;
	using FOG.GraphControls.Controls.CommonControls;
	using FOG.Interfaces;

	/// <summary>
	///   Cross section chart for editing: finds the points and segments of the shown shape under the
	///   mouse, selects points by rectangle and shows an image behind the shape.
	/// </summary>
	public class AdvancedCrossSectionChart : SimpleXyChart
	{
		/// <summary>
		///   How near, in pixels, the mouse must be to a point or segment to hit it.
		/// </summary>
		private const int HIT_TOLERANCE_IN_PIXELS = 4;

		private readonly SurfaceSelectionDrawer m_selectionDrawer;
		private Image m_crossingSectionImage;

		public AdvancedCrossSectionChart()
		{
			m_selectionDrawer = new SurfaceSelectionDrawer(DrawSurface);
		}

		[Browsable(true)]
		public bool AllowDrawSelectionRectangle
		{
			get { return m_selectionDrawer.AllowDrawSelectionRectangle; }
			set { m_selectionDrawer.AllowDrawSelectionRectangle = value; }
		}

		/// <summary>
		///   Image drawn behind the shape, stretched over the extent of its points.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Image CrossingSectionImage
		{
			get { return m_crossingSectionImage; }
			set
			{
				m_crossingSectionImage = value;
				if (WorkArea != null)
					WorkArea.BackgroundImage = value;
				RefreshContent();
			}
		}

		private IList<IPoint2D> ShapePoints
		{
			get
			{
				if (ObjectToVisualize == null || ObjectToVisualize.VisualRepresentation == null)
					return new List<IPoint2D>();
				IVisualizablePoints points = ObjectToVisualize.VisualRepresentation.FirstOrDefault();
				return points != null ? (IList<IPoint2D>)points : new List<IPoint2D>();
			}
		}

		private double ToleranceX
		{
			get { return Math.Abs(WorkArea.ViewPort.ConvertToPhysicalIntervalX(HIT_TOLERANCE_IN_PIXELS)); }
		}

		private double ToleranceY
		{
			get { return Math.Abs(WorkArea.ViewPort.ConvertToPhysicalIntervalY(HIT_TOLERANCE_IN_PIXELS)); }
		}

		/// <summary>
		///   Index of the first point of the shape near the given physical point, or -1.
		/// </summary>
		public int GetFirstProximatePoint(IPoint2D physicalPoint)
		{
			IList<IPoint2D> points = ShapePoints;
			double toleranceX = ToleranceX;
			double toleranceY = ToleranceY;
			for (int i = 0; i < points.Count; i++)
			{
				if (Math.Abs(points[i].X - physicalPoint.X) <= toleranceX && Math.Abs(points[i].Y - physicalPoint.Y) <= toleranceY)
					return i;
			}
			return -1;
		}

		/// <summary>
		///   The point of the nearest segment of the shape under the given physical point, or null when no
		///   segment is near. previousVertexIndex is the index of the segment's first point.
		/// </summary>
		public IPoint2D GetPointOnLineByLocation(IPoint2D physicalPoint, out int previousVertexIndex)
		{
			previousVertexIndex = -1;
			IList<IPoint2D> points = ShapePoints;
			double toleranceX = ToleranceX;
			double toleranceY = ToleranceY;
			IPoint2D result = null;
			double bestDistance = double.MaxValue;
			for (int i = 0; i < points.Count - 1; i++)
			{
				// Measured in pixel-like units, so X and Y tolerances weigh alike.
				double ax = points[i].X / toleranceX, ay = points[i].Y / toleranceY;
				double bx = points[i + 1].X / toleranceX, by = points[i + 1].Y / toleranceY;
				double px = physicalPoint.X / toleranceX, py = physicalPoint.Y / toleranceY;
				double dx = bx - ax, dy = by - ay;
				double lengthSquared = dx * dx + dy * dy;
				double t = lengthSquared == 0 ? 0 : Math.Max(0, Math.Min(1, ((px - ax) * dx + (py - ay) * dy) / lengthSquared));
				double cx = ax + t * dx, cy = ay + t * dy;
				double distance = Math.Sqrt((px - cx) * (px - cx) + (py - cy) * (py - cy));
				if (distance <= 1 && distance < bestDistance)
				{
					bestDistance = distance;
					previousVertexIndex = i;
					result = new Point2D(cx * toleranceX, cy * toleranceY);
				}
			}
			return result;
		}

		public bool HasSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight)
		{
			return GetSelectedPoints(upperLeft, bottomRight).Count > 0;
		}

		/// <summary>
		///   Indices of the points of the shape inside the rectangle, edges included.
		/// </summary>
		public List<int> GetSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight)
		{
			double minX = Math.Min(upperLeft.X, bottomRight.X), maxX = Math.Max(upperLeft.X, bottomRight.X);
			double minY = Math.Min(upperLeft.Y, bottomRight.Y), maxY = Math.Max(upperLeft.Y, bottomRight.Y);
			IList<IPoint2D> points = ShapePoints;
			List<int> result = new List<int>();
			for (int i = 0; i < points.Count; i++)
			{
				if (points[i].X >= minX && points[i].X <= maxX && points[i].Y >= minY && points[i].Y <= maxY)
					result.Add(i);
			}
			return result;
		}
	}
}
