/*
 * Assigns a single catchment feature to its nearest connection point. The abstract base holds the
 * inputs that callers set. Its Assign resets the output lists, resolves the ID field and then
 * calls the subclass's DoAssign. The closest-point subclass takes the catchment's geometry and
 * builds a representation geometry from it. It then buffers that geometry by the proximity
 * strategy's maximum distance and searches the sewer-type-compatible connection points inside the
 * buffer. From the distances it collects, the choice strategy updates the catchment's assignment,
 * which is written back to the feature and recorded.
 */
using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Common.ProgressBars;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.Catchment.Assignment.Automatic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic.Catchment
{
    internal abstract class He7SingleCatchmentAssigner : IHe7SingleCatchmentAssigner
    {
        /// <summary>
        /// Set from the element's ID field in InitializeAssignmentParameters, so it is null until
        /// Assign has run.
        /// </summary>
        protected IFogField m_catchmentIdField;

        public IFeature CatchmentFeature { get; set; }
        
        public IHe7AssignableDataset CatchmentDataset { get; set; }
        
        protected IFogElement CatchmentElement
        {
            get { return CatchmentDataset.Element; }
        }
        
        public IHe7AssignableConnectionPoints ConnectionPoints { get; set; }
        
        protected IFogElement ConnectionPointElement
        {
            get {
                return ConnectionPoints.ConnectionPointElement; 
            }
        }

        public IUserCancelValidator CancelValidator { get; set; }
        
        public He7RunoffSourceConnectionTypeDictionary RunoffConnectionsDictionary { get; set; }

        /// <summary>
        /// Both lists are replaced with empty ones at the start of every Assign, so they hold only
        /// that call's output.
        /// </summary>
        public IList<He7CatchmentDescription> NewCatchments { get; private set; }

        public IList<IHe7SingleRunoffAreaAssignment> CreatedOrModifiedAssignments { get; private set; }

        /// <summary>
        /// Builds a new list on every access, so changes to it do not reach NewCatchments.
        /// </summary>
        IList<FogCatchmentDescription> IHe7SingleCatchmentAssigner.NewCatchments
        {
            get { return NewCatchments.Cast<FogCatchmentDescription>().ToList(); }
        }
        
        public abstract bool IsAssignmentPossible(IFeatureBuffer areaRow, bool overwriteLockedConnections);

        public void Assign()
        {
            InitializeAssignmentParameters();
            DoAssign();
        }

        protected void InitializeAssignmentParameters()
        {
            // Falls back to a DummyProgressBar so that the ValidateCanceledOnce calls in the
            // candidate loop always have a target.
            if (CancelValidator == null)
            {
                CancelValidator = new DummyProgressBar();
            }
            NewCatchments = new List<He7CatchmentDescription>();
            CreatedOrModifiedAssignments = new List<IHe7SingleRunoffAreaAssignment>();
            m_catchmentIdField = CatchmentElement.Fields.IDField;    
        }

        protected abstract void DoAssign();
    }

    internal sealed class He7ClosestSingleCatchmentAssigner : He7SingleCatchmentAssigner
    {
        private readonly He7CatchmentDescriptionFactory m_catchmentDescriptionFactory = new He7CatchmentDescriptionFactory();
        private readonly He7ConnectionPointChoiceStrategy m_connectionPointChoiceStrategy = new He7ConnectionPointChoiceStrategy();

        public HeCatchmentProximityStrategy ProximityStrategy { get; set; }

        /// <summary>
        /// A locked assignment blocks reassignment unless the override flag is set; otherwise
        /// assignment is allowed only when the inlet ID is empty. For example, locked with no
        /// override gives false, and unlocked with inlet ID "A" also gives false.
        /// </summary>
        public override bool IsAssignmentPossible(IFeatureBuffer areaRow, bool overwriteLockedConnections)
        {
            var assignment = CatchmentDataset.ReadAssignment(areaRow);
            if (!overwriteLockedConnections && assignment.Locked)
            {
                return false;
            }
            return string.IsNullOrEmpty(assignment.InletId);
        }

        protected override void DoAssign()
        {
            var geometry = ConnectionPoints.GetGeometryForConnectionPoints(CatchmentFeature);
            // A null or empty geometry, or one whose area is below double.Epsilon, leaves the
            // feature untouched.
            if (geometry.IsNullOrEmpty() || ((IArea)geometry).Area < double.Epsilon)
            {
                return;
            }
            var catchmentId = (string)GdbUtils.GetRowValue(CatchmentFeature, m_catchmentIdField.ESRIIndex);
            var representationGeometry = ProximityStrategy.ConstructRepresentationGeometry(geometry);
            if (representationGeometry == null)
            {
                return;
            }
            var catchmentDescription = m_catchmentDescriptionFactory.CreateExistingArea(
                CatchmentFeature,
                catchmentId, 
                representationGeometry, 
                CatchmentElement);
            // Only connection points inside this buffer of MaxDistance around the representation
            // geometry are searched.
            var closeToCatchmentGeometry = ((ITopologicalOperator)representationGeometry)?.Buffer(ProximityStrategy.MaxDistance);
            ConnectionPoints.PrepareSewerTypeCompatibleFilter(closeToCatchmentGeometry);
            using(var cursor = ConnectionPoints.Search())
            {
                LocateInletAndChooseAssignment(catchmentDescription, cursor);
                // The assignment is saved and recorded whether or not the choice strategy changed
                // it, and this happens while the cursor is still open.
                CatchmentDataset.SaveAssignmentInFeature(catchmentDescription.Assignment, CatchmentFeature);
                CreatedOrModifiedAssignments.Add(catchmentDescription.Assignment);
            }
        }

        private void LocateInletAndChooseAssignment(
            He7CatchmentDescription catchmentDescription,
            FOGCursor connectionPointFeatureCursor)
        {
            var candidates = CollectAssignmentCandidates(catchmentDescription, connectionPointFeatureCursor);
            m_connectionPointChoiceStrategy.SuggestNewAssignment(candidates, catchmentDescription.Assignment);
        }

        private He7SimplifiedConnectionPointDistancesByType CollectAssignmentCandidates(
            He7CatchmentDescription catchmentDescription,
            FOGCursor connectionPointFeatureCursor)
        {
            var candidates = new He7SimplifiedConnectionPointDistancesByType();
            foreach (var iFeature in connectionPointFeatureCursor.Features)
            {
                CancelValidator.ValidateCanceledOnce();
                // Connection points with an empty ID cannot be referenced by an assignment, so
                // they are skipped.
                var connectionPointId = ConnectionPointElement.GetRowValue<string>(iFeature, "ConnectionPointID");
                if (string.IsNullOrEmpty(connectionPointId))
                {
                    continue;
                }
                // A connection point with no Type value is treated as Combined.
                var connectionPointSewerType = ConnectionPointElement
                    .GetNullableRowValue<HeSewerType>(iFeature, "Type") ?? HeSewerType.Combined;
                var inletPolyline = (IPolyline) iFeature.Shape;
                // Distances are measured from the description's connection point geometry, which
                // is built from the representation geometry, to the connection point polyline.
                var distance = ProximityStrategy.GetDistanceToConnectionPoint(catchmentDescription.GeometryForConnectionPoint, inletPolyline);
                candidates.TryAddDistance(connectionPointId, connectionPointSewerType, distance);
            }
            return candidates;
        }
    }
}
