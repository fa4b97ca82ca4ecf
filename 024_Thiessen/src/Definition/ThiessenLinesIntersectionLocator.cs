/*
 * Finds where a new Thiessen line meets an existing one. It first asks for true crossings of the
 * two polylines. If there are none, it falls back to snapping an endpoint of either line onto the
 * nearest point of the other line, within Tolerance. The fallback yields at most one point.
 */
namespace Thiessen.Definition
{
    using System.Collections.Generic;
    using System.Linq;
    using CoreGeometry;

    public class ThiessenLinesIntersectionLocator
    {
        /// <summary>
        /// The distance must be strictly below this value, so a zero Tolerance never matches a
        /// non-negative distance.
        /// </summary>
        public double Tolerance { get; set; }

        public IEnumerable<IEnginePoint> FindCrossingPoint(IThiessenLine newThiessenLine,
            IThiessenLine existingThiessenLine)
        {
            var existingPolyline = existingThiessenLine.Polyline;

            var crossingPoints = newThiessenLine.Polyline.GetCrossingPoints(existingPolyline);
            // The fallback runs only when there are no real crossings.
            if (!crossingPoints.Any())
            {
                crossingPoints = FindEndPointCrossingWithinToleranceIfAny(newThiessenLine.Polyline,
                    existingThiessenLine.Polyline);
            }

            return crossingPoints;
        }

        private IEnumerable<IEnginePoint> FindEndPointCrossingWithinToleranceIfAny(
            IEnginePolyline newPolyline, IEnginePolyline existingPolyline)
        {
            var distance = 0.0;
            // Endpoints are tried in a fixed order: new From, new To, existing To, existing From.
            // The first within Tolerance wins.
            var crossingPoint = existingPolyline.GetSelfDisposableClosestCurvePoint(
                newPolyline.FromPoint, out distance) as IEnginePoint;
            if (distance < Tolerance)
            {
                yield return crossingPoint.CreateClone<IEnginePoint>();
                // Stops the sequence so later endpoints are never checked.
                yield break;
            }

            crossingPoint = existingPolyline.GetSelfDisposableClosestCurvePoint(
                newPolyline.ToPoint, out distance) as IEnginePoint;
            if (distance < Tolerance)
            {
                yield return crossingPoint.CreateClone<IEnginePoint>();
                yield break;
            }

            crossingPoint = newPolyline.GetSelfDisposableClosestCurvePoint(
                existingPolyline.ToPoint, out distance) as IEnginePoint;
            if (distance < Tolerance)
            {
                yield return crossingPoint.CreateClone<IEnginePoint>();
                yield break;
            }

            crossingPoint = newPolyline.GetSelfDisposableClosestCurvePoint(
                existingPolyline.FromPoint, out distance) as IEnginePoint;
            if (distance < Tolerance)
                yield return crossingPoint.CreateClone<IEnginePoint>();
        }
    }
}
