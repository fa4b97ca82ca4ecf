using System.Collections.Generic;
using System.Linq;
using FOG.Common;
using FOG.Interfaces;
using FOG.Project.Catchment;
using FOG.Project.HystemExtran7;
using FOG.Project.HystemExtran7.Catchment;
using FOG.Project.HystemExtran7.Catchment.Assign.Automatic;
using ESRI.ArcGIS.Geodatabase;

namespace FOG.Project.HystemExtran7.Catchment.Assign.Automatic {
    /// <summary>
    /// A common base for the assigning of catchments
    /// </summary>
    internal abstract class He7SingleCatchmentAssigner : IHeSingleCatchmentAssigner {
        /// <summary>
        /// Set in InitializeAssignmentParameters and valid only after Assign has started.
        /// </summary>
        protected IFogField m_catchmentIdField;

        /// <summary>
        /// The feature of the catchment that should be assigned, also used to assign the connections sections
        /// </summary>
        public IFeature CatchmentFeature {
            get;
            set;
        }

        /// <summary>
        /// The class that controls creation or modification of catchment features
        /// </summary>
        public IHeCatchmentAssignmentDataset CatchmentDataset {
            get;
            set;
        }

        /// <summary>
        /// The catchment element the catchment feature belongs to
        /// </summary>
        protected IFogElement CatchmentElement
        {
            // Reads from CatchmentDataset, so it must be set before Assign is called.
            get { return CatchmentDataset.Element; }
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
            // Reads from ConnectionPoints, so it must be set first.
            get { return ConnectionPoints.ConnectionPointElement; }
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
        /// A list of the newly created catchment descriptions
        /// </summary>
        public IList<He7CatchmentDescription> NewCatchments {
            // Replaced by an empty list each time Assign runs, so it holds only the catchments
            // from the latest run. It is null before the first run.
            get; private set;
        }

        IList<FogCatchmentDescription> IHeSingleCatchmentAssigner.NewCatchments
        {
            get
            {
                // Returns a new casted copy on every call. Adding to it does not change
                // NewCatchments.
                return NewCatchments.Cast<FogCatchmentDescription>().ToList();
            }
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
            // Initialisation must come first: DoAssign relies on the validator, the new list and
            // the id field.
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
                // A null validator is replaced by a dummy progress bar so the assignment runs
                // without cancellation.
                CancelValidator = new FOG.Common.ProgressBars.DummyProgressBar();
            }

            NewCatchments = new List<He7CatchmentDescription>();

            // Uses the id field of the catchment element, so CatchmentDataset must be set before
            // Assign.
            m_catchmentIdField = CatchmentElement.Fields.IDField;
        }

        protected HeSewerType GetCatchmentType(IFeature catchmentFeature) {
            // The sewer type comes from the dataset rather than from a fixed field name.
            return CatchmentDataset.GetSewerType(catchmentFeature);
        }

        /// <summary>
        /// Adds a connection section to the connection table
        /// </summary>
        /// <param name="catchmentAssignment">The assignment of the catchment</param>
        /// <param name="connectionPointType">The sewer type of the connection point</param>
        /// <param name="connectionPointId">The id of the connection point</param>
        protected void AddConnection(
                IHe7RunoffAreaAssignment catchmentAssignment,
                HeSewerType connectionPointType,
                string connectionPointId) {
            // The row id -1 marks a new row. It links the connection point to the catchment
            // through the element's table name and the area id.
            var row = new HeConnectionTableRow(
                    -1,
                    connectionPointId,
                    CatchmentElement.DBName,
                    catchmentAssignment.AreaId,
                    false, true);

            ConnectionTableRowCollection.Add(row);

            // A connection point of type Both fills both inlet ids. Any type other than Storm,
            // Sanitary or Both adds the row but leaves the inlet ids unchanged.
            if (connectionPointType == HeSewerType.Storm || connectionPointType == HeSewerType.Both) {
                catchmentAssignment.StormInletId = connectionPointId;
            }
            if (connectionPointType == HeSewerType.Sanitary || connectionPointType == HeSewerType.Both) {
                catchmentAssignment.SanitaryInletId = connectionPointId;
            }
        }
    }
}
