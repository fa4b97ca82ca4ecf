/*
 * Resolves a single joint. Callers set StartPoint, ManholesNearby and PipesNearby, then call
 * SolveJoint; both lists are edited in place. Pipe ends shadowed by another end are dropped first,
 * then manholes lying back along any remaining pipe. The nearest remaining manhole to StartPoint,
 * or a new one at StartPoint when none remains, is assigned to every remaining pipe end still
 * lacking a manhole.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geometry;
using FOG.Common;

namespace FOG.Project.Network.MissingManholes
{
    /// <summary>
    /// A class encapsulating the actual algorithm of solving a subnetwork for missing manholes
    /// </summary>
    class JointSolver
    {
        /// <summary>
        /// Thresholds are cosines of the angle between two end directions: 0.8 is about 36.9
        /// degrees and 0.6 about 53.1 degrees.
        /// </summary>
        private const double TOO_CLOSE_ANGLE_COS_THRESHOLD = 0.8;
        private const double CLOSE_ANGLE_COS_THRESHOLD = 0.6;
        public IList<MissingManhole> ManholesNearby { get; set; }
        public double ManholeTolerance { get; set; }
        public IPoint StartPoint { get; set; }
        public IList<PipeEndWithMissingManhole> PipesNearby { get; set; }

        /// <summary>
        /// Solve the junction based on previous initialization
        /// </summary>
        /// <returns>all the missing manholes - including the one that is not missing (if available)</returns>
        public IList<MissingManhole> SolveJoint()
        {
            List<MissingManhole> currentPhysicalManhole = new List<MissingManhole>();

            // Pipes are pruned before manholes because IsManholeShadowed tests manholes only
            // against the pipe ends still in PipesNearby.
            RemoveShadowedPipes();
            RemoveShadowedManholes();

            MissingManhole closestExistingManhole = FindClosestExistingManhole();
            if (closestExistingManhole == null)
            {
                // The new manhole takes the first non-empty ID hint from the pipe ends; a null
                // hint is later replaced by the analyzer's naming pass.
                closestExistingManhole = new MissingManhole(PipesNearby.Select(p => p.GetNameHintForNewEndManhole()).FirstOrDefault(n => !string.IsNullOrEmpty(n)),
                    GeometryUtils.CreateCopy(StartPoint),
                    ManholeTolerance);
                // The lowest known level wins: levels 12.4, none and 11.9 give 11.9, and no levels
                // at all give null.
                List<double> levels = PipesNearby.Select(p => p.GetLevelForEndManhole()).Where(l => l.HasValue).Select(l => l.GetValueOrDefault()).ToList();
                closestExistingManhole.SuggestedBottomLevel = levels.Any() ? levels.Min() : (double?)null;
                currentPhysicalManhole.Add(closestExistingManhole);
            }

            foreach (PipeEndWithMissingManhole pipe in PipesNearby)
            {
                // SetEndManhole keeps a manhole already assigned to that end, so an earlier
                // joint's choice is never overwritten.
                pipe.SetEndManhole(closestExistingManhole);
            }
            return currentPhysicalManhole;
        }

        private void RemoveShadowedPipes()
        {
            HashSet<PipeEndWithMissingManhole> shadowedPipes = new HashSet<PipeEndWithMissingManhole>();
            // Each pair is tested in both directions. An end already marked shadowed is skipped in
            // later pairs, so it cannot shadow others.
            for (int i = 0; i < PipesNearby.Count; i++)
            {
                if (shadowedPipes.Contains(PipesNearby[i]))
                    continue;
                for (int j = i + 1; j < PipesNearby.Count; j++)
                {
                    if (shadowedPipes.Contains(PipesNearby[j]))
                        continue;
                    
                    if (IsFirstShaded(PipesNearby[i], PipesNearby[j]))
                        shadowedPipes.Add(PipesNearby[i]);
                    if (IsFirstShaded(PipesNearby[j], PipesNearby[i]))
                        shadowedPipes.Add(PipesNearby[j]);
                }
            }
            // Removal waits until after the loops so the indices stay valid during the pairwise
            // scan.
            foreach (PipeEndWithMissingManhole shadowedPipe in shadowedPipes)
            {
                PipesNearby.Remove(shadowedPipe);
            }
        }

        /// <summary>
        /// Returns true when first's end lies behind second as seen from the joint. Coinciding ends
        /// never shadow. If second's end is nearer the joint and second's start is nearer first's
        /// end than the joint is, first is shadowed. For example, with the joint at (0,0), second
        /// running from (3,0) to (0.1,0) and first ending at (2,0), first is shadowed. If both ends
        /// are nearer the joint than to each other, they sit on opposite sides and first is not
        /// shadowed.
        /// </summary>
        private bool IsFirstShaded(PipeEndWithMissingManhole first, PipeEndWithMissingManhole second)
        {
            IPoint firstEnd = first.GetEndPoint();
            IPoint secondEnd = second.GetEndPoint();
            IPoint secondStart = second.GetStartPoint();

            double firstSecondEndDistance = GeometryUtils.GetDistanceBetweenTwoPoints(firstEnd, secondEnd);
            double firstSecondStartDistance = GeometryUtils.GetDistanceBetweenTwoPoints(firstEnd, secondStart);

            //close to the same point is not shadow (probably head to head pipes)
            if (firstSecondEndDistance == 0)
                return false;

            IPoint jointPoint = StartPoint;

            double jointFirstEndDistance = GeometryUtils.GetDistanceBetweenTwoPoints(firstEnd, jointPoint);
            double jointSecondEndDistance = GeometryUtils.GetDistanceBetweenTwoPoints(secondEnd, jointPoint);
            
            if (jointSecondEndDistance < jointFirstEndDistance && firstSecondStartDistance < jointFirstEndDistance)
                return true;

            if (jointFirstEndDistance < firstSecondEndDistance && jointSecondEndDistance < firstSecondEndDistance)
                return false;

            double jointFirstPipeStartDistance = GeometryUtils.GetDistanceBetweenTwoPoints(second.Pipe.LineForCalculations.FromPoint, jointPoint);
            double jointFirstPipeEndDistance = GeometryUtils.GetDistanceBetweenTwoPoints(second.Pipe.LineForCalculations.ToPoint, jointPoint);

            double firstDx, firstDy, secondDx, secondDy;
            first.GetDirectionVectorFromEnd(out firstDx, out firstDy);
            second.GetDirectionVectorFromEnd(out secondDx, out secondDy);

            // Both direction vectors are unit length or zero, so this dot product is the cosine of
            // the angle between them, and zero for a degenerate end.
            double cos = firstDx * secondDx + firstDy * secondDy;

            if (cos <= CLOSE_ANGLE_COS_THRESHOLD)
                return false;
            // For nearly parallel ends, first is shadowed once its end is farther from the joint
            // than 90% of the distance to each of second's geometry endpoints; in the middle band,
            // the full distance is required.
            if (cos > TOO_CLOSE_ANGLE_COS_THRESHOLD)
                return jointFirstEndDistance > jointFirstPipeStartDistance * 0.9 && jointFirstEndDistance > jointFirstPipeEndDistance * 0.9;
            return jointFirstEndDistance > jointFirstPipeStartDistance && jointFirstEndDistance > jointFirstPipeEndDistance;
        }

        private void RemoveShadowedManholes()
        {
            int i = 0;
            // The index advances only when nothing is removed, so the element that shifts into
            // slot i is tested too.
            while (i < ManholesNearby.Count)
            {
                if (IsManholeShadowed(ManholesNearby[i]))
                {
                    ManholesNearby.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// A manhole is shadowed when, for any remaining pipe end, it is at least as close to the
        /// pipe's start as to its end, meaning it lies back along the pipe. With no pipe ends,
        /// nothing is shadowed.
        /// </summary>
        private bool IsManholeShadowed(MissingManhole manhole)
        {
            foreach (PipeEndWithMissingManhole pipe in PipesNearby)
            {
                IPoint pipeEnd = pipe.GetEndPoint();
                IPoint pipeStart = pipe.GetStartPoint();

                double distToPipeEnd = GeometryUtils.GetDistanceBetweenTwoPoints(manhole.Location, pipeEnd);
                double distToPipeStart = GeometryUtils.GetDistanceBetweenTwoPoints(manhole.Location, pipeStart);

                if (distToPipeStart <= distToPipeEnd)
                    return true;
            }
            return false;
        }

        private MissingManhole FindClosestExistingManhole()
        {
            MissingManhole closestExistingManhole = null;
            double minDistance = double.MaxValue;
            foreach (MissingManhole existingManhole in ManholesNearby)
            {
                double dist = GeometryUtils.GetDistanceBetweenTwoPoints(StartPoint, existingManhole.Location);
                // The strict comparison keeps the first manhole on ties; an empty list returns
                // null, which tells SolveJoint to create a manhole.
                if (minDistance > dist)
                {
                    minDistance = dist;
                    closestExistingManhole = existingManhole;
                }
            }
            return closestExistingManhole;
        }
    }
}
