using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using FOG.Interfaces;
using FOG.Common;
using FOG.Common.Geometry;

namespace FOG.Project.Network.Duplication
{
	/// <summary>
	/// Manhole position transformator which computes shifts by cutting internal angle by half
	/// </summary>
	internal class ConsequentManholePositionTransformatorByBisector
	{
		/// <summary>
		/// A shift which should be applied to all duplicated manholes in meters. 
		/// It is converted to model units which depend on the SpatialReference of the manholes.
		/// </summary>
		const double SHIFT_DISTANCE_IN_METER = 5;

		/// <summary>
		/// Selected path for duplication (holds information about all pipes and manholes)
		/// </summary>
		private IFogNetworkPath m_pathSelection;

		/// <summary>
		/// Shift distance in model units (see <see cref="SHIFT_DISTANCE_IN_METER"/>).
		/// </summary>
		private static double m_nativeShiftDistance;

		/// <summary>
		/// A map (index_of_manhole->new_point_of_manhole). Updated consequently (index should be changed consequently).
		/// </summary>
		private readonly Dictionary<int, IPoint> m_alreadyGeneratedTransformedPoints = new Dictionary<int, IPoint>();

		/// <summary>
		/// The offset always starts as SHIFT_DISTANCE_IN_METER in metres; it is turned into model
		/// units only when a path is initialized.
		/// </summary>
		public ConsequentManholePositionTransformatorByBisector()
		{
			DuplicationOffsetDistance = SHIFT_DISTANCE_IN_METER;
		}

		private double DuplicationOffsetDistance { get; set; }

		/// <summary>
		/// Must be called before MakeTransformedCopy. Requires at least one manhole with a row and
		/// shape, because the first manhole's spatial reference sets the unit conversion for the
		/// whole path.
		/// </summary>
		public void InitializeTransformation(IFogNetworkPath pathSelection)
		{
			if (pathSelection == null)
				throw new ArgumentNullException("pathSelection");

			// Save the path selection in any case
			m_pathSelection = pathSelection;

			// The converted distance is stored in a static field, so it is shared by every
			// instance. Initializing another path changes the offset used by all of them.
			m_nativeShiftDistance = GeometryUtils.GetDistanceFromMeters(((IFogRowProvider)pathSelection.Manholes[0]).Row.Shape.SpatialReference, DuplicationOffsetDistance);
		}

		/// <summary>
		/// Creates a copy of <paramref name="manholePoint"/> which is shifted according to geometric requirements.
		/// </summary>
		/// <param name="manholePoint">Manhole coordinate which is source for point creation.</param>
		/// <param name="manholeIndex">Number of manhole in sequence (zero-based) which defines where the point is situated in the geometry.</param>
		/// <remarks>
		/// Invocation of this method assumes that each next point of the manhole is being created consequently. So no more than one non-created point
		/// situated anywhere in the middle of the geometry can exist.
		/// </remarks>
		public IPoint MakeTransformedCopy(IPoint manholePoint, int manholeIndex)
		{
			if (manholePoint == null)
				throw new ArgumentNullException("manholePoint");

			// The pipe at index i-1 enters manhole i and the pipe at index i leaves it. This is
			// why manholeIndex must lie between 1 and Manholes.Count-2 inclusive: index 0 or the
			// last manhole has no pipe on one side and the lookup goes out of range.
			IFogNetworkPathPipe incomingPipe = m_pathSelection.Pipes[manholeIndex - 1];
			IFogNetworkPathPipe outgoindPipe = m_pathSelection.Pipes[manholeIndex];

			// Provider point for consequent shift which were already created. 
			// NOTE: This will be needed most probably only in case if point shifted and (due to 5 m tolerance) shifted back start to be equal to the the initial point.
			IPoint preceedingProvidedPoint = null;

			// Pipe length or direction may change - we need to use these link pipes as non-modifiable (because we explicitly change pipes neighbours in opposite direction - 
			//	this way valid network may be distorted)
			if (manholeIndex > 1 && !m_alreadyGeneratedTransformedPoints.TryGetValue(manholeIndex - 1, out preceedingProvidedPoint))
			{
				// Manhole indices must be fed in ascending order starting at 1. Index 1 has no
				// predecessor, so it passes a null preceding point; every later index needs the
				// point generated for index-1.
				throw new InvalidOperationException("Previous point was not generated - algorithm assumes all points will be generated consequently");
			}

			IFogRow incomingPipeRow = ((IFogRowProvider)incomingPipe).Row;
			IFogRow outgoingPipeRow = ((IFogRowProvider)outgoindPipe).Row;

			// Compute the coordinate of shifted point
			IPoint transformedPoint = GetDuplicatedManholeLocation(
				manholePoint, incomingPipeRow.Shape as IPolyline, outgoingPipeRow.Shape as IPolyline, preceedingProvidedPoint);

			// The point is stored under its index so the next manhole can keep its copy on the
			// same side as this one.
			m_alreadyGeneratedTransformedPoints[manholeIndex] = transformedPoint;

			return transformedPoint;
		}

		/// <summary>
		/// For specified manhole point uses pipes which are attached to the point to find the coordinate for shifted copy of the manhole point.
		/// </summary>
		/// <param name="originalLocation">Location of original manhole point (it's copy will be shifted)</param>
		/// <param name="incomingPipe">A pipe which represents incoming pipe for the manhole (may hold its order, see remarks)</param>
		/// <param name="outgoingPipe">A pipe which represents outgoing pipe for the manhole (may hold its order, see remarks)</param>
		/// <param name="preceedingDuplicatedPoint">If not <c>null</c> - this point is used to check whether <paramref name="originalLocation"/> shouldn't be 
		/// shifted back over the pipe segment.</param>
		/// <returns>Otiginal duplicated point, possibly - shifted according to algorithm.</returns>
		/// <remarks>
		/// Orientation of pipes (START->END vs. END<-START) depends on whether they exist already or was drawn now. Orientation is important for the algorithm.
		/// This method reverses geometries of pipes if they were in opposite orientation. This way algorithm assumes that.
		/// </remarks>
		private static IPoint GetDuplicatedManholeLocation(
			IPoint originalLocation, IPolyline incomingPipe, IPolyline outgoingPipe, IPoint preceedingDuplicatedPoint)
		{
			// Create copies of geometries and always align them in needed direction to avoid modifying initial geometries
			incomingPipe = GeometryUtils.CreateCopy<IPolyline>(incomingPipe);
			// Both pipes are copied before being reversed, so the feature shapes stay untouched.
			outgoingPipe = GeometryUtils.CreateCopy<IPolyline>(outgoingPipe);

			// If the manhole is nearer the incoming pipe's FromPoint, the pipe is flipped so that
			// it always ends at the manhole.
			if (GeometryUtils.GetDistanceBetweenTwoPoints(incomingPipe.FromPoint, originalLocation) <
			    GeometryUtils.GetDistanceBetweenTwoPoints(incomingPipe.ToPoint, originalLocation))
			{
				incomingPipe.ReverseOrientation();
			}

			// The outgoing pipe is flipped whenever needed so that it always starts at the
			// manhole.
			if (GeometryUtils.GetDistanceBetweenTwoPoints(outgoingPipe.FromPoint, originalLocation) >
			    GeometryUtils.GetDistanceBetweenTwoPoints(outgoingPipe.ToPoint, originalLocation))
			{
				outgoingPipe.ReverseOrientation();
			}

			IPointCollection incomingPipePoints = (IPointCollection)incomingPipe;
			IPointCollection outgoingPipePoints = (IPointCollection)outgoingPipe;

			IPoint alreadyDuplicatedPoint;

			// If there is <paramref name="preceedingDuplicatedPoint"/> which was shifted - we need to check all the points
			// which were alrealy created and belong to incoming pipe - because of "shifted back" situation.
			// NOTE: This code will not behave correctly if any intermediate geometry point was on the shared modified pipe (only for loop scenarios)
			if (preceedingDuplicatedPoint != null)
			{
				// Each interior vertex of the incoming pipe carries the side decision forward in
				// turn, so the final reference point lies on the correct side at the pipe's last
				// bend. For a straight two-vertex pipe the loop does not run.
				for (int nextPointIndex = 1; nextPointIndex < incomingPipePoints.PointCount - 1; nextPointIndex++)
				{
					IPoint prePreceedingPoint = incomingPipePoints.get_Point(nextPointIndex - 1);
					IPoint preceedingPoint = incomingPipePoints.get_Point(nextPointIndex + 1);
					preceedingDuplicatedPoint =
						ConstructDuplicatedPointAtTheSameSideAsPreceeding(incomingPipePoints.get_Point(nextPointIndex), prePreceedingPoint, preceedingPoint, preceedingDuplicatedPoint);
				}				
			}

			// PointCount-2 is the vertex just before the manhole and index 1 is the one just after
			// it. Using these vertices, rather than the far pipe ends, makes the bisector follow
			// the bend right at the manhole.
			IPoint lastIncomingPipePoint = incomingPipePoints.get_Point(incomingPipePoints.PointCount - 2);
			IPoint firstOutgoingPipePoint = outgoingPipePoints.get_Point(1);

			alreadyDuplicatedPoint = ConstructDuplicatedPointAtTheSameSideAsPreceeding(
				originalLocation, lastIncomingPipePoint, firstOutgoingPipePoint, preceedingDuplicatedPoint);

			return alreadyDuplicatedPoint;
		}


		/// <summary>
		/// Constructs duplicated point or <paramref name="originalLocation"/> which imitates for side shit for bisector tringle from points to the <paramref name="originalLocation"/>
		/// (In worst situation - shifts point to the same place as <paramref name="preceedingDuplicatedPoint"/>) - and checks if the 
		/// duplicated point stands on opposite side as <i>preceedingDuplicatedPoint</i>.
		/// If so - constructs "opposite" duplicated point for this "hanging" <paramref name="originalLocation"/>.
		/// </summary>
		/// <param name="originalLocation">Location which should be shifted.</param>
		/// <param name="lastIncomingPipePoint">Base point for angle which is being constructed for the bisector</param>
		/// <param name="firstOutgoingPipePoint">Secondary base point for angle which is being constructed for the bisector</param>
		/// <param name="preceedingDuplicatedPoint">Duplicated point which will be used as base for "opposite side" calculation with the condition: preceedingDuplicatedPoint is on opposite side of
		/// pipe (lastIncommingPipePoint, originalLocation) than bisector ( for which the method was initially called. See remarks</param>
		/// <returns>
		/// Calculated point which may be "hanging" and shifted for opposite side from preceedingDuplicatedPoint
		/// </returns>
		/// <remarks>
		/// This points "hangs" above the pipe of it's inflection. So: 
		/// <example>X----->+---->Y and <c>o</c></example> (where o is <i>originalLocation</i>) indicates that we have two pipes heading in the same direction, where if we need to shift
		/// point (which is at inflection - also could be joined there), we do not really have a bisector (since internal angle is 180 degrees), and
		/// we need to shift the <i>originalLocation</i> according to <i>"90 degree rule"</i>. Since we know which side is the "preceedingDuplicatedPoint", we can create new point on the opposite side.
		/// 
		/// So, by convention we get preceedingDuplicatedPoint and it's used to make sure the shifted point is abound in expected direction (e.g. avoid joining pipe after shift and unshift).
		/// </remarks>
		private static IPoint ConstructDuplicatedPointAtTheSameSideAsPreceeding(IPoint originalLocation,
		                                                                        IPoint lastIncomingPipePoint,
		                                                                        IPoint firstOutgoingPipePoint,
		                                                                        IPoint preceedingDuplicatedPoint)
		{
			// Make absolutely new line to avoid situation where previous calculations left this instance in such state that drawn point deviates from bisector.
			IConstructLine lineConstructor = new ESRI.ArcGIS.Geometry.LineClass();
			// The bisector is built from the angle at originalLocation and is
			// m_nativeShiftDistance long, so ToPoint is the shifted copy and FromPoint should
			// equal the original.
			lineConstructor.ConstructAngleBisector(firstOutgoingPipePoint, originalLocation,
													   lastIncomingPipePoint, m_nativeShiftDistance, false);
			// The 0.001 model-unit tolerance guards the assumption that the line starts at the
			// manhole. If it does not, ToPoint would not be an offset from it.
			if (Math.Abs(((ILine)lineConstructor).FromPoint.X - originalLocation.X) > 0.001 ||
				Math.Abs(((ILine)lineConstructor).FromPoint.Y - originalLocation.Y) > 0.001)
				throw new Exception("Unexpected error: Bisector is started at another point than otiginal location");

			IPoint drawnPoint = ((ILine)lineConstructor).ToPoint;

			// If the incoming segment lies between the new point and the previous copy, the copies
			// would cross the pipe. The bisector is rebuilt with the base points swapped, which
			// puts the point on the other side of the angle.
			if (preceedingDuplicatedPoint != null && new GeometryLine(lastIncomingPipePoint.X, lastIncomingPipePoint.Y, originalLocation.X, originalLocation.Y).
			                                         SeparatesTwoPoints(drawnPoint.X, drawnPoint.Y, preceedingDuplicatedPoint.X, preceedingDuplicatedPoint.Y))
			{
				// If so - changing internal angle base point changes the point which should be drawn and places it on the "needed" side.
				lineConstructor = new ESRI.ArcGIS.Geometry.LineClass();
                lineConstructor.ConstructAngleBisector(lastIncomingPipePoint, originalLocation,
						                                   firstOutgoingPipePoint,  m_nativeShiftDistance, false);
				drawnPoint = ((ILine)lineConstructor).ToPoint;
			}

			return drawnPoint;
		}
	}
}
