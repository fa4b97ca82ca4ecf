using System.Collections.Generic;
using System.Linq;
using FOG.Project.HystemExtran7.Network;
using FOG.Interfaces;

namespace FOG.Project.HystemExtran7.Catchment
{
    /// <summary>
    /// Descriptor for a runoff source with two assigned inlet points.
    /// </summary>
    class He7RunoffSourceMultipleConnectionType : IHe7RunoffSourceMultipleConnectionType
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public He7RunoffSourceMultipleConnectionType()
        {
            SewerType = HeSewerType.Unknown;
        }

        /// <summary>
        /// <see cref="IHe7RunoffSourceMultipleConnectionType.RunoffSourceId"/>
        /// </summary>
        public string RunoffSourceId { get; set; }

        /// <summary>
        /// <see cref="IHe7RunoffSourceMultipleConnectionType.SanitaryConnectionId"/>
        /// </summary>
        public string SanitaryConnectionId { get; private set; }

        /// <summary>
        /// <see cref="IHe7RunoffSourceMultipleConnectionType.StormConnectionId"/>
        /// </summary>
        public string StormConnectionId { get; private set; }

        /// <summary>
        /// <see cref="IHe7RunoffSourceMultipleConnectionType.IsSanitaryLocked"/>
        /// </summary>
        public bool IsSanitaryLocked { get; private set; }

        /// <summary>
        /// <see cref="IHe7RunoffSourceMultipleConnectionType.IsStormLocked"/>
        /// </summary>
        public bool IsStormLocked { get; private set; }

        /// <summary>
        /// <see cref="IHe7RunoffSourceMultipleConnectionType.SewerType"/>
        /// </summary>
        public HeSewerType SewerType { get; private set; }

        /// <summary>
        /// <see cref="IHe7RunoffSourceMultipleConnectionType.IsCombinedPipeConnection"/>
        /// </summary>
        public bool IsCombinedPipeConnection
        {
            // Counts as a combined pipe connection only when one inlet serves both roles, for
            // example both ids being "S1" on a combined sewer.
            get { return SewerType == HeSewerType.Combined &&  SanitaryConnectionId == StormConnectionId;}
        }

        /// <summary>
        /// <see cref="IHe7RunoffSourceMultipleConnectionType.HasMultipleConnections"/>
        /// </summary>
        public bool HasMultipleConnections { get; private set; }

        /// <summary>
        /// <see cref="IHe7RunoffSourceMultipleConnectionType.HasInvalidMultipleConnections"/>
        /// </summary>
        public bool HasInvalidMultipleConnections { get; private set; }

        /// <summary>
        /// <see cref="IHe7RunoffSourceMultipleConnectionType.AnalyzeConnections(IEnumerable{IFogRunoffSourceAssignment},Dictionary{string,HeSewerType})"/>
        /// </summary>
        public void AnalyzeConnections(
            IEnumerable<IFogRunoffSourceAssignment> assignments,
            Dictionary<string, HeSewerType> connectionPointTypesById)
        {
            // Number of assigned inlets per sewer type; inlets whose id has no known type are left
            // out completely.
            var tempConnectionType = new Dictionary<HeSewerType, int>();

            // Select assigned regular runoff source rows.
            foreach (var assignment
                in assignments.Where(asg => asg.IsAssigned))
            {
                // Find sewer types of assigned inlet points.
                var connectedSewerType = HeSewerType.Unknown;
                if (connectionPointTypesById.TryGetValue(assignment.InletId, out connectedSewerType))
                {
                    // Store sewer type of connected inlet point if not already present. 
                    if (!tempConnectionType.ContainsKey(connectedSewerType))
                    {
                        tempConnectionType[connectedSewerType] = 0;
                    }

                    // Store inlet point identifications and lock status.
                    if (connectedSewerType == HeSewerType.Sanitary || 
                        connectedSewerType == HeSewerType.Combined)
                    {
                        SanitaryConnectionId = assignment.InletId;
                        IsSanitaryLocked = assignment.IsLocked;
                    }
                    if (connectedSewerType == HeSewerType.Storm ||
                        connectedSewerType == HeSewerType.Combined)
                    {
                        StormConnectionId = assignment.InletId;
                        IsStormLocked = assignment.IsLocked;
                    }

                    // Count single assignment target sewer type.
                    tempConnectionType[connectedSewerType]++;
                }
            }

            AnalyzeConnectedInletDistribution(tempConnectionType);
        }

        /// <summary>
        /// <see cref="IHe7RunoffSourceMultipleConnectionType.AnalyzeConnections(IHe7MultipleSimplifiedRunoffAreaAssignment,Dictionary{string,HeSewerType})"/>
        /// </summary>
        public void AnalyzeConnections(
            IHe7MultipleSimplifiedRunoffAreaAssignment assignment,
            Dictionary<string, HeSewerType> connectionPointTypesById)
        {
            // A slot whose id is empty, unknown or of the opposite sewer type is cleared on the
            // assignment itself; this changes the caller's object.
            var tempConnectionType = new Dictionary<HeSewerType, int>();
            
            var connectedSewerType = HeSewerType.Unknown;
            if (string.IsNullOrEmpty(assignment.SanitaryInletId) ||
                !connectionPointTypesById.TryGetValue(assignment.SanitaryInletId, out connectedSewerType) ||
                connectedSewerType == HeSewerType.Storm)
            {
                assignment.SanitaryInletId = null;
            }
            else
            {
                SanitaryConnectionId = assignment.SanitaryInletId;

                // Count single assignment target sewer type.
                if (tempConnectionType.ContainsKey(connectedSewerType)) tempConnectionType[connectedSewerType]++;
                else tempConnectionType[connectedSewerType] = 1;
            }

            if (string.IsNullOrEmpty(assignment.StormInletId) ||
                !connectionPointTypesById.TryGetValue(assignment.StormInletId, out connectedSewerType) ||
                connectedSewerType == HeSewerType.Sanitary)
            {
                assignment.StormInletId = null;
            }
            else
            {
                StormConnectionId = assignment.StormInletId;

                // Prevent double assignment type counting caused by first assignment to sanitary inlet.
                if (assignment.StormInletId != assignment.SanitaryInletId)
                {
                    // Count single assignment target sewer type.
                    if (tempConnectionType.ContainsKey(connectedSewerType)) tempConnectionType[connectedSewerType]++;
                    else tempConnectionType[connectedSewerType] = 1;
                }
            }

            AnalyzeConnectedInletDistribution(tempConnectionType);
        }

        /// <summary>
        /// Performs analysis of connection point distribution.
        /// </summary>
        /// <param name="connectionsBySewerType">Distribution of connected connection point counts by sewer type.</param>
        private void AnalyzeConnectedInletDistribution(
            Dictionary<HeSewerType, int> connectionsBySewerType)
        {
            // Record whether two or more connection points are connected to the runoff source.
            HasMultipleConnections = connectionsBySewerType.Sum(connectionType => connectionType.Value) > 1;

            // Record whether connections seem to be invalid.
            // For combined sewers with multiple connections: Should be a separate sanitary and a separate storm connection point.
            // Unknown sewer type: Should not be connected to multiple connection points; should be a single connection point.
            if (connectionsBySewerType.Count > 2 || 
                connectionsBySewerType.Values.Any(count => count > 1) ||
                (connectionsBySewerType.Count == 2 && connectionsBySewerType.Keys.Any(
                    sewerType => sewerType == HeSewerType.Combined || sewerType == HeSewerType.Unknown)))
            {
                HasInvalidMultipleConnections = true;
            }
            else
            {
                HasInvalidMultipleConnections = false;
            }

            // Determine inferred sewer type for multiple connections.
            if (connectionsBySewerType.ContainsKey(HeSewerType.Combined) ||
                (connectionsBySewerType.ContainsKey(HeSewerType.Sanitary) &&
                 connectionsBySewerType.ContainsKey(HeSewerType.Storm)))
            {
                SewerType = HeSewerType.Combined;
            }
            else if (connectionsBySewerType.ContainsKey(HeSewerType.Sanitary))
            {
                SewerType = HeSewerType.Sanitary;
            }
            else if (connectionsBySewerType.ContainsKey(HeSewerType.Storm))
            {
                SewerType = HeSewerType.Storm;
            }
        }
    }
}
