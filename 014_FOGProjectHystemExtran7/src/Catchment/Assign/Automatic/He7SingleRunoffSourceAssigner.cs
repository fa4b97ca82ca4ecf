using FOG.Common;
using FOG.Interfaces;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic {
    /// <summary>
    /// A common base for the assigning of single runoff sources
    /// </summary>
    internal abstract class He7SingleRunoffSourceAssigner {
        /// <summary>
        /// The feature of the catchment that should be assigned, also used to assign the connections sections
        /// </summary>
        public IFeature SourceFeature {
            // Must be set before Assign is called.
            get;
            set;
        }

        /// <summary>
        /// The class that controls creation of results
        /// </summary>
        public IHe7RunoffSourceAssignmentDataset SourceDataset {
            get;
            set;
        }

        /// <summary>
        /// The catchment element the catchment feature belongs to
        /// </summary>
        protected IFogElement SourceElement
        {
            // Reads from SourceDataset, so SourceDataset must be set before this property is used.
            get { return SourceDataset.Element; }
        }

        /// <summary>
        /// The class that manages the connection sections
        /// </summary>
        public IFogConnectionTableRowCollection ConnectionTableRowCollection {
            get; set;
        }

        /// <summary>
        /// The connection point that is within the flow path of the catchment
        /// </summary>
        public IHeCoreAssignableConnectionPoints ConnectionPoints
        {
            get; set;
        }

        /// <summary>
        /// The element with the connection point feature
        /// </summary>
        protected IFogElement ConnectionPointElement {
            // Reads from ConnectionPoints, so ConnectionPoints must be set first.
            get { return ConnectionPoints.ConnectionPointElement; }
        }

        /// <summary>
        /// Provides cancel option for the assigning
        /// </summary>
        public IUserCancelValidator CancelValidator {
            get; set;
        }

        /// <summary>
        /// Checks if the assignment of the single catchment is possible
        /// </summary>
        /// <param name="existingConnectionsForArea">The existing connections of the catchment feature</param>
        /// <returns>true if assignment is possible, otherwise false</returns>
        public abstract bool IsAssignmentPossible(IFogConnectionTableRowCollection existingConnectionsForArea);


        /// <summary>
        /// Does the assignment
        /// </summary>
        public void Assign() {
            // Parameters are initialised first so that DoAssign never sees a null CancelValidator.
            InitializeAssignmentParameters();
            DoAssign();
        }

        /// <summary>
        /// The method that does the assignment, called by Assign()
        /// </summary>
        protected abstract void DoAssign();

        /// <summary>
        /// Initializes the assignment parameters for the assigning process
        /// </summary>
        protected void InitializeAssignmentParameters() {
            if (CancelValidator == null) {
                // Without a validator, a dummy progress bar is used so the assignment cannot be
                // cancelled but still runs.
                CancelValidator = new FOG.Common.ProgressBars.DummyProgressBar();
            }
        }

        /// <summary>
        /// Adds a connection section to the connection table
        /// </summary>
        /// <param name="assignment">The assignment of the area</param>
        /// <param name="connectionPointType">The sewer type of the connection point</param>
        /// <param name="connectionPointId">The id of the connection point</param>
        protected void AddConnection(
                IHe7RunoffAreaAssignment assignment,
                HeSewerType connectionPointType,
                string connectionPointId) {
            // The row id -1 marks a new row. The area is identified by the source element's table
            // name together with its area id.
            var row = new HeConnectionTableRow(
                    -1,
                    connectionPointId,
                    SourceElement.DBName,
                    assignment.AreaId,
                    false, true);

            ConnectionTableRowCollection.Add(row);

            // A connection point of type Both sets both inlet ids. Storm sets only the storm inlet
            // and Sanitary only the sanitary inlet. Any other type adds the row but leaves the
            // assignment's inlet ids unchanged.
            if (connectionPointType == HeSewerType.Storm || connectionPointType == HeSewerType.Both) {
                assignment.StormInletId = connectionPointId;
            }
            if (connectionPointType == HeSewerType.Sanitary || connectionPointType == HeSewerType.Both) {
                assignment.SanitaryInletId = connectionPointId;
            }
        }

        /// <summary>
        /// Writes the assignment into the given site feature through the source dataset.
        /// </summary>
        protected void SaveAssignmentInSiteAreaFeature(IHe7RunoffAreaAssignment assignment, IFeature siteFeature) {
            SourceDataset.SaveAssignmentInFeature(assignment, siteFeature);
        }


        /// <summary>
        /// The lookup dictionary to lookup runoff types that were found
        /// </summary>
        public He7RunoffSourceConnectionTypeDictionary RunoffConnectionsDictionary
        {
            get;
            set;
        }

        /// <summary>
        /// The indicator for areas intersection with catchments
        /// </summary>
        public IHe7AreaIntersectingCatchmentIndicator CatchmentIntersectionIndicator
        {
            get;
            set;
        }
    }
}
