/*
 * Decides where manholes are missing and which manhole each pipe end should reference. After the
 * properties are set and Initialize is called, SuggestMissingManholesLocations walks every pipe
 * from PipesRepository. For each unresolved missing end, it gathers the nearby existing manholes,
 * manholes already created and pipe ends, and passes them to the JointSolver. New manholes
 * accumulate in NewManholes, so later joints within tolerance reuse them instead of creating
 * duplicates. The result holds those new manholes and every pipe the repository reports as
 * repaired.
 */
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using FOG.Common;
using FOG.Interfaces;

namespace FOG.Project.Network.MissingManholes
{
    /// <summary>
    /// A 1-degree neighborhood of a subnetwork
    /// </summary>
    class InvolvedSubnetwork
    {
        public InvolvedSubnetwork()
        {
            NewManholes = new MissingManholesRepository();
            // A single solver is reused for every joint; InializeJointSolvingAroundPoint replaces
            // its inputs before each SolveJoint call.
            Solver = new JointSolver();
        }

        public ISpatialReference ComputationSpatialReference { get; set; }
        public double ManholeTolerance { get; set; }
        public ExistingManholesRepository ExistingManholes { get; set; }
        public MissingManholesRepository NewManholes { get; set; }
        public PipeRepository PipesRepository { get; set; }
        private JointSolver Solver { get; set; }

        /// <summary>
        /// Initialize the new manholes and the pipes repositories
        /// </summary>
        public void Initialize()
        {
            // Must run before SuggestMissingManholesLocations. It copies the tolerance that
            // FindAllNewManholesNearby compares against and hands the existing manholes to the
            // pipe repository; PipesRepository must already be set.
            NewManholes.ManholeTolerance = ManholeTolerance;
            PipesRepository.ExistingManholes = ExistingManholes;
        }

        /// <summary>
        /// Suggest how to repair the network
        /// </summary>
        /// <returns>a repairing object encapsulating the missing manholes and updated pipes</returns>
        public MissingManholesNetworkRepairing SuggestMissingManholesLocations()
        {
            MissingManholesNetworkRepairing repairing = new MissingManholesNetworkRepairing();

            using (FOGCursor pipesCursor = PipesRepository.GetAllPipes())
            {
                foreach (IFeature pipeFeature in pipesCursor.Features)
                {
                    PipeWithMissingManholes pipeToRepair = PipesRepository.FeatureAsPipeToRepair(pipeFeature);
                    if (pipeToRepair == null || !pipeToRepair.HasMissingManholes)
                        continue;

                    // The null check skips ends that an earlier joint already resolved, since the
                    // solver assigns a manhole to every pipe end at a joint in one pass.
                    if (pipeToRepair.IsMissingFromManhole && pipeToRepair.MissingFromManhole == null)
                    {
                        InializeJointSolvingAroundPoint(pipeToRepair.LogicalFromPoint);
                        SolveAndAddNewManholes();
                    }
                    if (pipeToRepair.IsMissingToManhole && pipeToRepair.MissingToManhole == null)
                    {
                        InializeJointSolvingAroundPoint(pipeToRepair.LogicalToPoint);
                        SolveAndAddNewManholes();
                    }
                }
            }

            // The solver returns a manhole only when it had to create one, so this list holds only
            // new manholes.
            foreach (var missingManhole in NewManholes.MissingManholes)
            {
                repairing.MissingManholes.Add(missingManhole);
            }
            foreach (PipeWithMissingManholes pipeWithRepairedManhole in PipesRepository.GetPipesWithRepairedManholes())
            {
                // Snapping is validated against the calculation line before the pipe is recorded
                // for updating.
                pipeWithRepairedManhole.ValidateSnapping(pipeWithRepairedManhole.LineForCalculations);
                repairing.AddDamagedPipe(pipeWithRepairedManhole);
            }
            return repairing;
        }

        private void SolveAndAddNewManholes()
        {
            IList<MissingManhole> currentPhysicalManhole = Solver.SolveJoint();
            foreach (MissingManhole manhole in currentPhysicalManhole)
            {
                NewManholes.Add(manhole);
            }
        }

        private void InializeJointSolvingAroundPoint(IPoint point)
        {
            // A copy of the end point is used, so the point given to the probe, the solver and any
            // new manhole is not the pipe's own geometry object.
            point = GeometryUtils.CreateCopy(point);
            
            // This probe has a null ID and serves only as a search key; its envelope is the point
            // buffered by the tolerance.
            MissingManhole manhole = new MissingManhole(null, point, ManholeTolerance);
            // Candidates are the existing manholes and the manholes created for earlier joints
            // within the tolerance; the solver edits this list in place.
            Solver.ManholesNearby = ExistingManholes.FindAllExistingManholesNearby(manhole).Union(NewManholes.FindAllNewManholesNearby(manhole)).ToList();
            Solver.PipesNearby = CollectInvolvedPipeEnds(point);
            Solver.StartPoint = point;
        }

        /// <summary>
        /// Get the pipes that connect at the given point
        /// </summary>
        /// <param name="point">the point</param>
        /// <returns>a list of the pipes asking for a manhole there</returns>
        private List<PipeEndWithMissingManhole> CollectInvolvedPipeEnds(IPoint point)
        {
            List<PipeEndWithMissingManhole> involvedPipeEnds = new List<PipeEndWithMissingManhole>();
            using (FOGCursor pipesCursor = PipesRepository.GetPipesNearEndPoint(point))
            {
                foreach (IFeature pipeFeature in pipesCursor.Features)
                {
                    PipeWithMissingManholes pipeToRepair = PipesRepository.FeatureAsPipeToRepair(pipeFeature);
                    if (pipeToRepair == null)
                        continue;

                    // Distances use LineForCalculations, the same line the solver uses, rather
                    // than the stored shape.
                    double distFromLogicalFromPoint = GeometryUtils.GetDistanceBetweenTwoPoints(pipeToRepair.LineForCalculations.FromPoint, point);
                    double distFromLogicalToPoint = GeometryUtils.GetDistanceBetweenTwoPoints(pipeToRepair.LineForCalculations.ToPoint, point);
                    // The nearer geometry end is chosen and kept only within tolerance. For
                    // example, with tolerance 0.5, a from point 0.2 away and a to point 30 away
                    // select the from point. Equal distances fall to the to-point branch.
                    bool isLogicalFromNodeEnd = distFromLogicalFromPoint < distFromLogicalToPoint;

                    // This translates a geometry end into a logical end: the geometry from point
                    // is the logical from node unless the pipe is digitized against its logical
                    // direction. The to point follows the opposite rule.
                    if (isLogicalFromNodeEnd && distFromLogicalFromPoint < ManholeTolerance)
                        involvedPipeEnds.Add(new PipeEndWithMissingManhole(pipeToRepair) { IsLogicalFromNodeEnd = !pipeToRepair.IsPipeDigitizedAgainstLogicalDirection });
                    if (!isLogicalFromNodeEnd && distFromLogicalToPoint < ManholeTolerance)
                        involvedPipeEnds.Add(new PipeEndWithMissingManhole(pipeToRepair) { IsLogicalFromNodeEnd = pipeToRepair.IsPipeDigitizedAgainstLogicalDirection });
                }
            }
            return involvedPipeEnds;
        }
    }
}
