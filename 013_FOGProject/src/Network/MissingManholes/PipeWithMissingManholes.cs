/*
 * Holds one pipe whose end manholes may be missing, with no start or end node passed to the base.
 * It also holds the manholes found for those ends, the end levels, and whether the found manholes
 * lie exactly on the pipe's endpoints.
 */
using ESRI.ArcGIS.Geometry;
using FOG.Common;

namespace FOG.Project.Network.MissingManholes
{
	internal class PipeWithMissingManholes : NetworkPipe
	{
		public PipeWithMissingManholes(string id, int oid)
			: base(id, oid, null, null)
		{
		}

		public IPolyline Line { get; set; }

		/// <summary>
		/// This might be in the logical direction or not.
		/// </summary>
		public IPolyline LineForCalculations { get; set; }

		public IPoint LogicalFromPoint
		{
			// A pipe digitized against its logical direction has its logical start at the
			// geometry's end point. For example, a line drawn from B to A for flow A to B gives
			// ToPoint A here.
			get { return IsPipeDigitizedAgainstLogicalDirection ? LineForCalculations.ToPoint : LineForCalculations.FromPoint; }
		}

		public IPoint LogicalToPoint
		{
			get { return IsPipeDigitizedAgainstLogicalDirection ? LineForCalculations.FromPoint : LineForCalculations.ToPoint; }
		}

		public bool IsMissingFromManhole { get; set; }

		public MissingManhole MissingFromManhole { get; set; }

		public bool IsMissingToManhole { get; set; }

		public MissingManhole MissingToManhole { get; set; }

		/// <summary>
		/// True while a flagged end still has no manhole assigned. For example, a missing start
		/// with MissingFromManhole set, and an end not flagged, gives false here but true for
		/// HadMissingManholesOriginally.
		/// </summary>
		public bool HasMissingManholes { get { return (IsMissingFromManhole && MissingFromManhole == null) || (IsMissingToManhole && MissingToManhole == null); } }

		public bool HadMissingManholesOriginally { get { return IsMissingFromManhole || IsMissingToManhole; } }

		public bool IsExactManholeSnapping { get; private set; }

		public double? FromLevel { get; set; }

		public double? ToLevel { get; set; }

		/// <summary>
		/// Checks the given geometry, not LineForCalculations. Each logical end is mapped to a
		/// physical endpoint the same way as in LogicalFromPoint and LogicalToPoint.
		/// </summary>
		public void ValidateSnapping(IPolyline pipeGeometry)
		{
			// Starts true and each assigned manhole can only clear it, so a pipe with no assigned
			// manholes counts as exactly snapped. Because the tolerance is double.Epsilon, in
			// practice only a zero distance passes.
			IsExactManholeSnapping = true;
			if (MissingFromManhole != null)
			{
				if (IsPipeDigitizedAgainstLogicalDirection)
				{
					IsExactManholeSnapping &= GeometryUtils
						.GetDistanceBetweenTwoPoints(MissingFromManhole.Location, pipeGeometry.ToPoint) < double.Epsilon;
				}
				else
				{
					IsExactManholeSnapping &= GeometryUtils
						.GetDistanceBetweenTwoPoints(MissingFromManhole.Location, pipeGeometry.FromPoint) < double.Epsilon;
				}
			}

			if (MissingToManhole != null)
			{
				if (IsPipeDigitizedAgainstLogicalDirection)
				{
					IsExactManholeSnapping &= GeometryUtils
						.GetDistanceBetweenTwoPoints(MissingToManhole.Location, pipeGeometry.FromPoint) < double.Epsilon;
				}
				else
				{
					IsExactManholeSnapping &= GeometryUtils
						.GetDistanceBetweenTwoPoints(MissingToManhole.Location, pipeGeometry.ToPoint) < double.Epsilon;
				}
			}
		}
	}
}
